using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Runs the level countdown, awards stars by time left and updates saved cash.
/// </summary>
public class TimeManager : MonoBehaviour {

    public ZenviNia mCymeVo;
    public GameManager mGameManager;
    public Text timeText;
    float levelTime;
    /// <summary>
    /// Static, so the paused state carries over between scenes; the timer stays still until another
    /// script clears this.
    /// </summary>
    public static bool isTimerPaused = true;
    public static float maxTime = 120.0f;

    void Awake()
    {
        // Reads the time limit for the chosen level; currentLevel must index levelTimes.
        maxTime = mCymeVo.levelTimes[PlayerPositionManager.currentLevel];
        // Keeps the full limit so givingStars can compare against half of it.
        levelTime = maxTime;
    }

    // Use this for initialization
    void Start() {
        
    }

    //this will update player cash on the base of the cash earned
    public void updatePlayerCash(int cashEarnd)
    {
        GameManager.PLAYER_CASH += cashEarnd;
        // Saves at once so earned cash persists even if the game closes before returning to the
        // menu.
        PlayerPrefs.SetInt("playerCash",GameManager.PLAYER_CASH);
    }

    public void setPlayerCash()
    {
        
    }
	
	// Update is called once per frame
	void Update () {
        if (!isTimerPaused)
        {
            maxTime -= Time.deltaTime;
            timeText.text = timeFormater(maxTime);
            if(maxTime<=0)
            {
                // Called on every frame once time reaches zero, not just once.
                mGameManager.timesUpNow();
                timeText.text = "Time's UP";
            }
        }
	}

    //this method gives players stars according to time left when a level is completed
    public int givingStars()
    {
        int stars=0;
        // Example with 120 seconds: more than 60 left gives 3 stars, 21 to 60 gives 2, 20 or less
        // gives 1.
        if(maxTime>(levelTime/2))
        {
            stars = 3;
        }

        else if ( maxTime<=(levelTime/2 )&& maxTime>20)
        {
            stars = 2;
        }

        else
        {
            stars = 1;
        }
        return stars;
    }

    string timeFormater(float time)
    {
        // Negative time after the limit passes formats with negative parts.
        TimeSpan t =TimeSpan.FromSeconds(time);
        return string.Format("{0:D2}:{1:D2}:{2:D2}",t.Hours,t.Minutes,t.Seconds);
    }
}
