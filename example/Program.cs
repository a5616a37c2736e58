// The Unity player's part on the stand-in engine: each argument is one game's final score. Each game
// is a fresh launch of the scene, ten moves and frames until time stops; PlayerPrefs carry over.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static string[] places = { "HighScore", "HSTime", "SecondScore", "SCTime", "ThirdScore", "THTime", "FourScore", "FRTime", "FiveScore", "FITime" };

    public static void Main(string[] args)
    {
        foreach (string arg in args)
        {
            int finalScore = int.Parse(arg);
            Engine.Launch();
            BuildScene();
            Engine.Frame(0.1f);
            for (int move = 1; move <= 10; move++)
            {
                SoundManager.instance.PlaySound(Clip.tap);
                PlayManager.instance.Score = finalScore * move / 10;
                PlayManager.instance.MoveCounter--;
                Engine.Frame(0.1f);
            }
            while (Time.timeScale > 0) Engine.Frame(0.1f);

            PlayManager playManager = PlayManager.instance;
            Console.WriteLine("score " + playManager.scoreTxt.text + ", moves " + playManager.moveCounterTxt.text
                + ", tap played " + SoundManager.instance.GetComponents<AudioSource>()[1].isPlaying
                + ", panel shown " + playManager.gameOverPanel.activeSelf + " \"" + playManager.yourScoreTxt.text + "\"");
            for (int i = 0; i < places.Length; i += 2)
                Console.WriteLine("  " + places[i] + " " + PlayerPrefs.GetInt(places[i]) + " " + PlayerPrefs.GetString(places[i + 1]));
        }
    }

    // The scene as the editor wires it, fields set before the first frame.
    public static void BuildScene()
    {
        PlayManager playManager = new GameObject().AddComponent<PlayManager>();
        playManager.gameObject.AddComponent<Board>();
        playManager.scoreTxt = new GameObject().AddComponent<Text>();
        playManager.moveCounterTxt = new GameObject().AddComponent<Text>();
        playManager.yourScoreTxt = new GameObject().AddComponent<Text>();
        playManager.gameOverPanel = new GameObject();
        playManager.gameOverPanel.SetActive(false);

        GameObject sound = new GameObject();
        sound.AddComponent<AudioSource>(); // slade
        sound.AddComponent<AudioSource>(); // tap
        sound.AddComponent<SoundManager>();
    }
}
