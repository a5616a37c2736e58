using AppodealAds.Unity.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// One class, so the tests share the engine's static state one at a time.
public class GameTests
{
    public GameTests()
    {
        // xUnit makes a new instance for each test, so each test starts with no stored prefs.
        PlayerPrefs.DeleteAll();
        Appodeal.appKey = null;
        Appodeal.hasConsent = false;
        Appodeal.shown = Appodeal.hidden = 0;
    }

    /// <summary>
    /// One 0.1-second frame runs Awake and Start for the whole scene, so the instances and the
    /// starting texts are set by the time this returns.
    /// </summary>
    static PlayManager Launch()
    {
        Engine.Launch();
        Program.BuildScene();
        Engine.Frame(0.1f);
        return PlayManager.instance;
    }

    /// <summary>
    /// Five 0.1-second frames give half a second of scaled time, more than the end needs once
    /// nothing is shifting.
    /// </summary>
    static void EndGame(int score)
    {
        PlayManager.instance.Score = score;
        PlayManager.instance.MoveCounter = 0;
        for (int i = 0; i < 5; i++) Engine.Frame(0.1f);
    }

    static string[] keys = Program.places;

    /// <summary>
    /// Takes ten values in the order of keys, alternating an int score and a time string; any other
    /// type throws on the cast.
    /// </summary>
    static void StorePlaces(params object[] places)
    {
        for (int i = 0; i < keys.Length; i += 2)
        {
            PlayerPrefs.SetInt(keys[i], (int)places[i]);
            PlayerPrefs.SetString(keys[i + 1], (string)places[i + 1]);
        }
    }

    /// <summary>
    /// Missing keys read back as 0 and the empty string.
    /// </summary>
    static object[] Places()
    {
        object[] places = new object[keys.Length];
        for (int i = 0; i < keys.Length; i += 2)
        {
            places[i] = PlayerPrefs.GetInt(keys[i]);
            places[i + 1] = PlayerPrefs.GetString(keys[i + 1]);
        }
        return places;
    }

    [Fact]
    public void StartShowsTenMovesAndAsksConsentOnlyWhenStoredAsOne()
    {
        Assert.Equal("10", Launch().moveCounterTxt.text);
        Assert.NotNull(Appodeal.appKey);
        Assert.False(Appodeal.hasConsent);

        PlayerPrefs.SetInt("result_gdpr_sdk", 1);
        Launch();
        Assert.True(Appodeal.hasConsent);
    }

    [Fact]
    public void ScoreShowsOnScoreText()
    {
        PlayManager playManager = Launch();
        playManager.Score = 42;
        Assert.Equal("42", playManager.scoreTxt.text);
    }

    [Fact]
    public void GameEndsOnlyAfterShiftingAndAQuarterSecond()
    {
        PlayManager playManager = Launch();
        Board.instance.isShifting = true;
        playManager.MoveCounter = 0;
        // While shifting, no number of frames ends the game; once it stops, the end must come on
        // the third frame and not the second.
        for (int i = 0; i < 10; i++) Engine.Frame(0.1f);
        Assert.Equal(1, Time.timeScale);

        Board.instance.isShifting = false;
        Engine.Frame(0.2f);
        Engine.Frame(0.2f);
        Assert.Equal(1, Time.timeScale);
        Engine.Frame(0.1f);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("0", playManager.moveCounterTxt.text);
    }

    [Fact]
    public void NewScoresTakeTheirPlaceAndMoveTheLowerOnesDown()
    {
        // 60 beats every place, so each one moves down a rank and 10 "e" drops off.
        StorePlaces(50, "a", 40, "b", 30, "c", 20, "d", 10, "e");
        PlayManager playManager = Launch();
        EndGame(60);
        Assert.Equal("LeaderBoard", SceneManager.requestedScene);
        Assert.Equal(60, PlayerPrefs.GetInt("YourScore"));
        Assert.Equal(new object[] { 60, playManager.timeNow, 50, "a", 40, "b", 30, "c", 20, "d" }, Places());

        // 45 falls between 50 and 40, so it takes third place and pushes 40 and 30 down.
        StorePlaces(60, "t", 50, "a", 40, "b", 30, "c", 20, "d");
        playManager = Launch();
        EndGame(45);
        Assert.Equal("LeaderBoard", SceneManager.requestedScene);
        Assert.Equal(new object[] { 60, "t", 50, "a", 45, playManager.timeNow, 40, "b", 30, "c" }, Places());
    }

    [Fact]
    public void ScoreThatTakesNoPlaceShowsAdAndPanel()
    {
        StorePlaces(50, "a", 40, "b", 30, "c", 20, "d", 10, "e");
        PlayManager playManager = Launch();
        // 10 only ties fifth place, and a tie does not displace it.
        EndGame(10);
        Assert.Equal(new object[] { 50, "a", 40, "b", 30, "c", 20, "d", 10, "e" }, Places());
        Assert.Null(SceneManager.requestedScene);
        Assert.Equal(3, Appodeal.shown);
        Assert.Equal(16, Appodeal.hidden);
        Assert.True(playManager.gameOverPanel.activeSelf);
        Assert.Equal("Your Score:  10", playManager.yourScoreTxt.text);
        Assert.Equal(10, PlayerPrefs.GetInt("YourScore"));
    }

    [Fact]
    public void PlaySoundPlaysTheClipsOwnSource()
    {
        Launch();
        SoundManager.instance.PlaySound(Clip.tap);
        AudioSource[] sources = SoundManager.instance.GetComponents<AudioSource>();
        // The sources come back in the order BuildScene added them.
        Assert.False(sources[0].isPlaying);
        Assert.True(sources[1].isPlaying);
    }
}
