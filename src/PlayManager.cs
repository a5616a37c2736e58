using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using System.Collections;

public class PlayManager : MonoBehaviour
{
    //calling the instances of the classes we made.
    public static PlayManager instance;
    DateTime now = DateTime.Now;

    //Stores game states
    public bool gameOver = false;

    //UI elements
    public GameObject gameOverPanel;
    public Text yourScoreTxt;
    public Text highScoreTxt;
    public Text scoreTxt;
    public Text moveCounterTxt;

    public int score;
    int hiScore;
    int scScore;
    int thScore;
    int frScore;
    string hiTime;
    string scTime;
    string thTime;
    string frTime;
    int moveCounter;

    public Text secondScore;
    public Text thirdScore;
    public Text fourScore;
    public Text fiveScore;
    public string timeNow;
    public string newscore;
    
    public int Score
{
        get { return score; }
        set
        {
            score = value;
            scoreTxt.text = score.ToString();
        }
    }
    public int MoveCounter
    {
        get { return moveCounter; }
        set
        {
            moveCounter = value;
            // This coroutine only waits and does not delay the lines below it.
            StartCoroutine(Wait());
            // GameOver is queued each time the setter gets a value of zero or below, so repeated
            // sets can queue it more than once.
            if (moveCounter <= 0)
            {
                 StartCoroutine(WaitForShifting());
            }
            moveCounterTxt.text = moveCounter.ToString();
        }
    }
    private void Awake()
    {
        moveCounter = 10; //move counter sets to 10 each player has 10 movements. if they go over number, the camera goes to game over panel. 
        moveCounterTxt.text = moveCounter.ToString(); //text that indicates movement number 

        // The last PlayManager to wake replaces the static instance.
        instance = GetComponent<PlayManager>();
    }

    public void GameOver()
{
        moveCounterTxt.text = "0"; //resets move counter
        // WaitForSeconds uses scaled time, so any coroutine waiting on it stalls while timeScale
        // stays 0.
        Time.timeScale = 0; //time scale is the in-game time represented with 1 as standard seconds, 0 is freezing.

        now = DateTime.Now; // the moment the game ended, on a 24-hour clock
        timeNow = now.ToString("dd.MM HH:mm");//time represented are day/month/hours/minute.

        // Each tier shifts every lower slot down one and drops the old fifth, so the five keys
        // stay in descending order. A score equal to a stored value goes below it, so one that ties
        // the fifth takes no place and falls through to the ad panel.
        if(score > PlayerPrefs.GetInt("HighScore"))//updating the score position to place higher than originally registered in first place
        {
            hiScore = PlayerPrefs.GetInt("HighScore"); //registering in-game score as highscore if it is higher, it goes to left side/first on list
            hiTime = PlayerPrefs.GetString("HSTime");
            scScore = PlayerPrefs.GetInt("SecondScore");
            scTime = PlayerPrefs.GetString("SCTime");
            thScore = PlayerPrefs.GetInt("ThirdScore");
            thTime = PlayerPrefs.GetString("THTime");
            frScore = PlayerPrefs.GetInt("FourScore");
            frTime = PlayerPrefs.GetString("FRTime");
            PlayerPrefs.SetInt("SecondScore",hiScore);
            PlayerPrefs.SetString("SCTime",hiTime);
            PlayerPrefs.SetInt("ThirdScore",scScore);
            PlayerPrefs.SetString("THTime",scTime);
            PlayerPrefs.SetInt("FourScore", thScore);
            PlayerPrefs.SetString("FRTime",thTime);
            PlayerPrefs.SetInt("FiveScore",frScore);
            PlayerPrefs.SetString("FITime",frTime);
            PlayerPrefs.SetInt("HighScore", score);
            PlayerPrefs.SetString("HSTime", timeNow);
            // LoadScene takes effect at the end of the frame, so the lines after it still run on
            // this object before it is unloaded.
            SceneManager.LoadScene("LeaderBoard");
            yourScoreTxt.text = "YOUR SCORE" + score.ToString(); //loads up the leaderboard when player get to first place
        }
        else if (score <= PlayerPrefs.GetInt("HighScore") && score > PlayerPrefs.GetInt("SecondScore"))
        {
            scScore = PlayerPrefs.GetInt("SecondScore"); //when score is lower than highscore but higher than second score, 
           scTime = PlayerPrefs.GetString("SCTime");
            thScore = PlayerPrefs.GetInt("ThirdScore");
            thTime = PlayerPrefs.GetString("THTime");
            frScore = PlayerPrefs.GetInt("FourScore");
            frTime = PlayerPrefs.GetString("FRTime");
            PlayerPrefs.SetInt("ThirdScore", scScore);
            PlayerPrefs.SetString("THTime", scTime);
            PlayerPrefs.SetInt("FourScore", thScore);
            PlayerPrefs.SetString("FRTime", thTime);
            PlayerPrefs.SetInt("FiveScore", frScore);
            PlayerPrefs.SetString("FITime", frTime);
            PlayerPrefs.SetInt("SecondScore", score);
            PlayerPrefs.SetString("SCTime", timeNow);
            SceneManager.LoadScene("LeaderBoard");
        }
        else if (score <= PlayerPrefs.GetInt("SecondScore") && score > PlayerPrefs.GetInt("ThirdScore"))
        {
             thScore = PlayerPrefs.GetInt("ThirdScore");
            thTime = PlayerPrefs.GetString("THTime");
            frScore = PlayerPrefs.GetInt("FourScore");
            frTime = PlayerPrefs.GetString("FRTime");
            PlayerPrefs.SetInt("FourScore", thScore);
            PlayerPrefs.SetString("FRTime", thTime);
            PlayerPrefs.SetInt("FiveScore", frScore);
            PlayerPrefs.SetString("FITime", frTime);
            PlayerPrefs.SetInt("ThirdScore", score);
            PlayerPrefs.SetString("THTime", timeNow);
            SceneManager.LoadScene("LeaderBoard");
        }
        else if (score <= PlayerPrefs.GetInt("ThirdScore") && score > PlayerPrefs.GetInt("FourScore"))
        {
            frScore = PlayerPrefs.GetInt("FourScore");
            frTime = PlayerPrefs.GetString("FRTime");
            PlayerPrefs.SetInt("FiveScore", frScore);
            PlayerPrefs.SetString("FITime", frTime);
            PlayerPrefs.SetInt("FourScore", score);
            PlayerPrefs.SetString("FRTime", timeNow);
            SceneManager.LoadScene("LeaderBoard");
        }
        else if (score <= PlayerPrefs.GetInt("FourScore") && score > PlayerPrefs.GetInt("FiveScore"))
        {
            PlayerPrefs.SetInt("FiveScore", score);
            PlayerPrefs.SetString("FITime", timeNow);
            SceneManager.LoadScene("LeaderBoard");
        }
        else
        {
            AdMob();
            gameOverPanel.SetActive(true);
            yourScoreTxt.text = "Your Score:  " + score.ToString();
            AppodealAds.Unity.Api.Appodeal.hide(16);

        }
        
        // This is written on every path, including after a leaderboard load has been queued.
        PlayerPrefs.SetInt("YourScore",score); //sets score to the points player has made
        
    }


    IEnumerator WaitForShifting()
    {
        // Ending while tiles still fall would freeze time mid-shift, because GameOver sets
        // timeScale to 0.
        yield return new WaitUntil(() => !Board.instance.isShifting); //doesnt execute game over panel until board shifting is completed 
        yield return new WaitForSeconds(0.25f);  // after shifting ads comes after 0.25 seconds (shifting happens at 0.25 as well
        GameOver();
    }
    
    IEnumerator Wait()
    {
        yield return new WaitForSeconds(0.9f);
    }

    void Start()
    {
        LoadAdMob(); // controls the appodeal ads.
    }
    private void Update()
    {
    }
    IEnumerator Co_WaitForSeconds(float value)
    {
        yield return new WaitForSeconds(value);
    }
    public void AdMob() // appodeal ad for type 3, started by appodeal
    {
        AppodealAds.Unity.Api.Appodeal.show(3);
    }
    public void LoadAdMob() // appodeal ad for type 3, started by appodeal
    {
        // Consent is only counted when the stored value is exactly 1; a missing key reads as 0 and
        // means no consent.
        int result = PlayerPrefs.GetInt("result_gdpr_sdk", 0);
        Debug.Log("result_gdpr_sdk: " + result);
        string appKey = "YOUR_APPODEAL_APP_KEY";
        AppodealAds.Unity.Api.Appodeal.initialize(appKey, 3, result == 1);
    }
}
