/*
 * Runs one level's menus, timing and rewards, and holds a small component that makes an object
 * follow a wheel's height. On Awake, GameManager hides every menu and fills the objective text for
 * the static PlayerPositionManager.currentLevel. On Start it opens the objective screen and sets
 * the shared TimeManager.isTimerPaused flag until the player dismisses it. Pause, time-up and
 * failure slow Time.timeScale instead of stopping it, as does an opponent win before the player
 * finishes. On completion it adds cash, asks mTimeManager for a star count, shows and stores the
 * stars, and writes the next level's unlock key; nextLevel then advances currentLevel and loads a
 * scene chosen from RCC_Settings.behaviorType.
 */
using UnityEngine;
using UnityEngine.UI;


public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Found once in Awake by type; restartGame, levelFailed and levelComplete call ShowAds on it
    /// and rely on the scene holding a Kaizen, since FindObjectOfType returns null when there is
    /// none.
    /// </summary>
    Kaizen kaizenAds;

    /// <summary>
    /// Supplies levelObjectives, which objectiveSetter indexes directly by level number, so it
    /// needs an entry at every index the current level can take.
    /// </summary>
    public ZenviNia mCymeVo;

    public AudioSource mAudioSource;
    public AudioClip bgMusic;
    public AudioClip levelCompleteSound;

    /// <summary>
    /// Set from mTimeManager.givingStars() in levelComplete and read by savingStarsToPrefs, so it
    /// must be assigned before the stars are saved.
    /// </summary>
    int starsRecieved;
    /// <summary>
    /// Star images switched on in index order: a count of 2 activates onStars[0] and onStars[1] and
    /// leaves the rest hidden as Start left them.
    /// </summary>
    public GameObject[] onStars;

    public TimeManager mTimeManager;

    /// <summary>
    /// Set true on completion so a later oppnentWon call does not slow time for a race the player
    /// already finished; Awake resets it to false on each scene load.
    /// </summary>
    bool isPlayerReached;

    public PlayerPositionManager mPlayerPosManager;

    public Text cashEarn;
    /// <summary>
    /// Static, so the running total survives scene loads; cashEarned adds each level's reward to it
    /// and writes it to the "playerCash" PlayerPrefs key, which nothing here reads back.
    /// </summary>
    public static int PLAYER_CASH;

    //Game menu Objects

    public GameObject pauseMenu;
    public GameObject levelFailedMenu;
    public GameObject levelCompleteMenu;
    public GameObject timesUp;
    public GameObject objectiveMenu;

    public Text objText;

    /// <summary>
    /// Quality buttons whose Image color marks the current choice: the chosen one turns yellow and
    /// the other two white.
    /// </summary>
    public Button Low;
    public Button Medium;
    public Button High;


    //Setting Menu

    public GameObject SettingManu;
    public GameObject MusicOffBtn;
    public GameObject MusicOnBtn;
    public GameObject SoundOnBtn;
    public GameObject SoundOffBtn;
    /// <summary>
    /// The music settings switch this object on or off rather than touching mAudioSource.
    /// </summary>
    public GameObject backgroundMusic;


    void Awake()
    {
        kaizenAds = FindObjectOfType<Kaizen>();

        // Time.timeScale persists across scene loads, and the pause, fail and end screens leave it
        // at 0.1 or 0.3 while restartGame and backToMain load scenes without resetting it, so each
        // new level starts at normal speed here.
        Time.timeScale = 1;
     
        // All menus start hidden; Start then opens only the objective menu.
        pauseMenu.SetActive(false);
        levelFailedMenu.SetActive(false);
        levelCompleteMenu.SetActive(false);
        objectiveMenu.SetActive(false);
        timesUp.SetActive(false);

        isPlayerReached = false;
        // Runs in Awake, before this object's Start, so the objective text is filled before
        // showObjectives displays it.
        objectiveSetter(PlayerPositionManager.currentLevel);
    }


    void Start()
    {
        // Clears every star left active in the scene so only stars earned this run appear on the
        // completion screen.
        hideOnStars();
        showObjectives();
        // bgMusic goes into the same AudioSource that playLevelCompleteSounds later reuses, so the
        // two clips never play together on it.
        mAudioSource.clip = bgMusic;
        mAudioSource.Play();
    }


    //Objective Method

    public void showObjectives()
    {
        objectiveMenu.SetActive(true);
        // Only the level timer is halted; Time.timeScale is not changed, so physics and animation
        // keep running behind the objective screen.
        TimeManager.isTimerPaused = true;
    }

    /// <summary>
    /// Sets normal speed and then hides the objective screen, which sets timeScale to 1 again and
    /// clears the timer pause flag.
    /// </summary>
    public void readForGame()
    {
        Time.timeScale = 1;
        hideObjective();
    }

    public void hideObjective()
    {
        objectiveMenu.SetActive(false);
        Time.timeScale = 1;
        TimeManager.isTimerPaused = false;
    }




    //Ingame Method

    public void pauseGame()
    {
        pauseMenu.SetActive(true);
        // 0.1 slows the game to a tenth of normal speed rather than freezing it; the level timer
        // is halted separately through isTimerPaused.
        Time.timeScale = 0.1f;
        TimeManager.isTimerPaused = true;
    }

    public void resumeGame()
    {
        // Undoes pauseGame: hides the menu, restores speed 1 and lets the timer run again.
        pauseMenu.SetActive(false);
        Time.timeScale = 1;
        TimeManager.isTimerPaused = false;
       
    }


    //restart Game
    public void restartGame()
    {
        Application.LoadLevel("loading");
        kaizenAds.ShowAds();
    }

    //times up for level
    public void timesUpNow()
    {
        // Shows the time-up screen and slows time; unlike pauseGame it leaves isTimerPaused as it
        // is.
        timesUp.SetActive(true);
        Time.timeScale = 0.1f;
    }

    //level Failed Now
    public void levelFailed()
    {
        levelFailedMenu.SetActive(true);
        // Slowed, not stopped, so the scene keeps moving at a tenth of speed behind the failure
        // menu.
        Time.timeScale = 0.1f ;

        kaizenAds.ShowAds();
    }


    //opponent wons the race
    public void oppnentWon()
    {
        // Time is slowed only while the player has not finished; once levelComplete has set
        // isPlayerReached, an opponent finishing later changes nothing.
        if (!isPlayerReached)
        {
            Time.timeScale = 0.3f;
        }
    }

    //Level Complete screen Activate
    public void levelComplete()
    {
        levelCompleteMenu.SetActive(true);

        // Cash is added first; the reward depends only on the level number, not on the stars.
        cashEarned(PlayerPositionManager.currentLevel);

        // Marks the finish so later oppnentWon calls leave timeScale alone.
        isPlayerReached = true;

        // givingStars decides the count; showOnStars needs it to be no more than onStars.Length.
        starsRecieved = mTimeManager.givingStars();

        showOnStars(starsRecieved);

        // Uses the starsRecieved just set above; each level index 0 to 9 has its own key.
        savingStarsToPrefs(PlayerPositionManager.currentLevel);

        // Unlocks the following level for the current mode; nextLevel writes the same key again
        // with the same value 1.
        unlockLevels(PlayerPositionManager.currentLevel);

        kaizenAds.ShowAds();

    }


    //Setting on / off

    public void Setting()
    {
        SettingManu.SetActive(true);
    }

    public void SettingBackBtn()
    {
        SettingManu.SetActive(false);
    }

    public void SettingMusicOn()
    {

        // Music on and off only switch the backgroundMusic object and swap which button is
        // visible; neither state is stored in PlayerPrefs here.
        backgroundMusic.SetActive(true);
        MusicOnBtn.SetActive(true);
        MusicOffBtn.SetActive(false);
    }

    public void SettingMusicOff()
    {

        backgroundMusic.SetActive(false);
        MusicOnBtn.SetActive(false);
        MusicOffBtn.SetActive(true);

    }

    public void SettingSoundOn()
    {
        // Restores fixed caps on the RCC_Settings instance for gear-shift, crash, wind and brake
        // sounds; SettingSoundOff zeroes the same four values, and other RCC_Settings volumes are
        // left as they are.
        RCC_Settings.instance.maxGearShiftingSoundVolume = .25f;
        RCC_Settings.instance.maxCrashSoundVolume = .5f;
        RCC_Settings.instance.maxWindSoundVolume = .1f;
        RCC_Settings.instance.maxBrakeSoundVolume = .1f;

        SoundOnBtn.SetActive(true);
        SoundOffBtn.SetActive(false);
    }

    public void SettingSoundOff()
    {
        // Zeroing these four caps mutes those vehicle sounds, and the buttons are swapped so the
        // off button shows.
        RCC_Settings.instance.maxGearShiftingSoundVolume = 0f;
        RCC_Settings.instance.maxCrashSoundVolume = 0f;
        RCC_Settings.instance.maxWindSoundVolume = 0f;
        RCC_Settings.instance.maxBrakeSoundVolume = 0f;

        SoundOnBtn.SetActive(false);
        SoundOffBtn.SetActive(true);
    }

    //Qualiity Control


    public void HighQuality()
    {
        Low.GetComponent<Image>().color = Color.white;
        Medium.GetComponent<Image>().color = Color.white;
        High.GetComponent<Image>().color = Color.yellow;
        // The three methods map HighQuality to QualityLevel.Simple, MediumQuality to Fast and
        // LowQuality to Fastest.
        QualitySettings.currentLevel = QualityLevel.Simple;
        Debug.Log("LOw Quality");
    }

    public void MediumQuality()
    {
        Low.GetComponent<Image>().color = Color.white;
        High.GetComponent<Image>().color = Color.white;
        Medium.GetComponent<Image>().color = Color.yellow;
        QualitySettings.currentLevel = QualityLevel.Fast;
        Debug.Log("Medium Quality");
    }

    public void LowQuality()
    {

        Low.GetComponent<Image>().color = Color.yellow;
        Medium.GetComponent<Image>().color = Color.white;
        High.GetComponent<Image>().color = Color.white;
        QualitySettings.currentLevel = QualityLevel.Fastest;
        Debug.Log("High Quality");
    }




    public void playLevelCompleteSounds()
    {
        // Swaps the clip on the shared AudioSource, which replaces bgMusic on it with the
        // completion sound.
        mAudioSource.clip = levelCompleteSound;
        mAudioSource.Play();
    }

    /// <summary>
    /// Switches on the first number entries of onStars; with number 3, indices 0, 1 and 2 are
    /// shown. number must not exceed onStars.Length.
    /// </summary>
    void showOnStars(int number)
    {
        for (int i = 0; i < number; i++)
        {
            onStars[i].SetActive(true);
        }
    }

    void hideOnStars()
    {
        for (int i = 0; i < onStars.Length; i++)
        {
            onStars[i].SetActive(false);
        }
    }

    /// <summary>
    /// Maps the level index to a PlayerPrefs key: 0 writes "levelOneStars" through to 9 writing
    /// "levelTenStars", and any other index writes nothing. Each save overwrites whatever count
    /// that key held before.
    /// </summary>
    void savingStarsToPrefs(int number)
    {
        switch (number)
        {
            case 0:
                PlayerPrefs.SetInt("levelOneStars", starsRecieved);
                break;

            case 1:
                PlayerPrefs.SetInt("levelTwoStars", starsRecieved);
                break;

            case 2:
                PlayerPrefs.SetInt("levelThreeStars", starsRecieved);
                break;

            case 3:
                PlayerPrefs.SetInt("levelFourStars", starsRecieved);
                break;

            case 4:
                PlayerPrefs.SetInt("levelFiveStars", starsRecieved);
                break;

            case 5:
                PlayerPrefs.SetInt("levelSixStars", starsRecieved);
                break;

            case 6:
                PlayerPrefs.SetInt("levelSevenStars", starsRecieved);
                break;

            case 7:
                PlayerPrefs.SetInt("levelEightStars", starsRecieved);
                break;

            case 8:
                PlayerPrefs.SetInt("levelNineStars", starsRecieved);
                break;


            case 9:
                PlayerPrefs.SetInt("levelTenStars", starsRecieved);
                break;
        }
    }

    /// <summary>
    /// Each case copies levelObjectives at the same index as the level, so level 4 shows
    /// levelObjectives[4]; numbers outside 0 to 9 leave objText unchanged.
    /// </summary>
    void objectiveSetter(int number)
    {
        switch (number)
        {
            case 0:
                objText.text = mCymeVo.levelObjectives[0];
                break;

            case 1:
                objText.text = mCymeVo.levelObjectives[1];
                break;

            case 2:
                objText.text = mCymeVo.levelObjectives[2];
                break;

            case 3:
                objText.text = mCymeVo.levelObjectives[3];
                break;

            case 4:
                objText.text = mCymeVo.levelObjectives[4];
                break;

            case 5:
                objText.text = mCymeVo.levelObjectives[5];
                break;

            case 6:
                objText.text = mCymeVo.levelObjectives[6];
                break;

            case 7:
                objText.text = mCymeVo.levelObjectives[7];
                break;

            case 8:
                objText.text = mCymeVo.levelObjectives[8];
                break;

            case 9:
                objText.text = mCymeVo.levelObjectives[9];
                break;
        }
    }


    /// <summary>
    /// Marks the level after number as unlocked, with a key suffix picked from
    /// SceneModeManager.SELECTED_SCENE_PREFNAME. "DriftMode" adds "Drift", "FunMode" "Fun",
    /// "ChallengeMode" "Challenge" and "SimulationMode" "Simulator", while any other value uses the
    /// bare key. For example, number 3 in "FunMode" sets "levelFiveFun" to 1. Number 9 and other
    /// values have no case and write nothing.
    /// </summary>
    void unlockLevels(int number)
    {
        Debug.Log("value of currnt level in unlockLevels Function is : " + number);

        switch (number)
        {
            case 0:

                Debug.Log(SceneModeManager.SELECTED_SCENE_PREFNAME);
                if (SceneModeManager.SELECTED_SCENE_PREFNAME == "DriftMode")
                {
                    PlayerPrefs.SetInt("levelTwoDrift", 1);
                }
                else if (SceneModeManager.SELECTED_SCENE_PREFNAME == "FunMode")
                {
                    PlayerPrefs.SetInt("levelTwoFun", 1);
                }
                else if (SceneModeManager.SELECTED_SCENE_PREFNAME == "ChallengeMode")
                {
                    PlayerPrefs.SetInt("levelTwoChallenge", 1);
                }
                else if (SceneModeManager.SELECTED_SCENE_PREFNAME == "SimulationMode")
                {
                    PlayerPrefs.SetInt("levelTwoSimulator", 1);
                }
                else
                {
                    PlayerPrefs.SetInt("levelTwo", 1);
                }
           
                break;

            // These keys use the spelling "levelThere" as written, so code reading the third
            // level's unlock state must use the same strings.
            case 1:

                Debug.Log(SceneModeManager.SELECTED_SCENE_PREFNAME);
                if (SceneModeManager.SELECTED_SCENE_PREFNAME == "DriftMode")
                {
                    PlayerPrefs.SetInt("levelThereDrift", 1);
                }
                else if (SceneModeManager.SELECTED_SCENE_PREFNAME == "FunMode")
                {
                    PlayerPrefs.SetInt("levelThereFun", 1);
                }
                else if (SceneModeManager.SELECTED_SCENE_PREFNAME == "ChallengeMode")
                {
                    PlayerPrefs.SetInt("levelThereChallenge", 1);
                }
                else if (SceneModeManager.SELECTED_SCENE_PREFNAME == "SimulationMode")
                {
                    PlayerPrefs.SetInt("levelThereSimulator", 1);
                }
                else
                {
                    PlayerPrefs.SetInt("levelThere", 1);
                }
               
                break;

            case 2:

                Debug.Log(SceneModeManager.SELECTED_SCENE_PREFNAME);
                if (SceneModeManager.SELECTED_SCENE_PREFNAME == "DriftMode")
                {
                    PlayerPrefs.SetInt("levelFourDrift", 1);
                }
                else if (SceneModeManager.SELECTED_SCENE_PREFNAME == "FunMode")
                {
                    PlayerPrefs.SetInt("levelFourFun", 1);
                }
                else if (SceneModeManager.SELECTED_SCENE_PREFNAME == "ChallengeMode")
                {
                    PlayerPrefs.SetInt("levelFourChallenge", 1);
                }
                else if (SceneModeManager.SELECTED_SCENE_PREFNAME == "SimulationMode")
                {
                    PlayerPrefs.SetInt("levelFourSimulator", 1);
                }
                else
                {
                    PlayerPrefs.SetInt("levelFour", 1);
                }
               
                break;

            case 3:

                Debug.Log(SceneModeManager.SELECTED_SCENE_PREFNAME);
                if (SceneModeManager.SELECTED_SCENE_PREFNAME == "DriftMode")
                {
                    PlayerPrefs.SetInt("levelFiveDrift", 1);
                }
                else if (SceneModeManager.SELECTED_SCENE_PREFNAME == "FunMode")
                {
                    PlayerPrefs.SetInt("levelFiveFun", 1);
                }
                else if (SceneModeManager.SELECTED_SCENE_PREFNAME == "ChallengeMode")
                {
                    PlayerPrefs.SetInt("levelFiveChallenge", 1);
                }
                else if (SceneModeManager.SELECTED_SCENE_PREFNAME == "SimulationMode")
                {
                    PlayerPrefs.SetInt("levelFiveSimulator", 1);
                }
                else
                {
                    PlayerPrefs.SetInt("levelFive", 1);
                }
                
                break;

            case 4:

                Debug.Log(SceneModeManager.SELECTED_SCENE_PREFNAME);
                if (SceneModeManager.SELECTED_SCENE_PREFNAME == "DriftMode")
                {
                    PlayerPrefs.SetInt("levelSixDrift", 1);
                }
                else if (SceneModeManager.SELECTED_SCENE_PREFNAME == "FunMode")
                {
                    PlayerPrefs.SetInt("levelSixFun", 1);
                }
                else if (SceneModeManager.SELECTED_SCENE_PREFNAME == "ChallengeMode")
                {
                    PlayerPrefs.SetInt("levelSixChallenge", 1);
                }
                else if (SceneModeManager.SELECTED_SCENE_PREFNAME == "SimulationMode")
                {
                    PlayerPrefs.SetInt("levelSixSimulator", 1);
                }
                else
                {
                    PlayerPrefs.SetInt("levelSix", 1);
                }
               
                break;

            case 5:

                Debug.Log(SceneModeManager.SELECTED_SCENE_PREFNAME);
                if (SceneModeManager.SELECTED_SCENE_PREFNAME == "DriftMode")
                {
                    PlayerPrefs.SetInt("levelSevenDrift", 1);
                }
                else if (SceneModeManager.SELECTED_SCENE_PREFNAME == "FunMode")
                {
                    PlayerPrefs.SetInt("levelSevenFun", 1);
                }
                else if (SceneModeManager.SELECTED_SCENE_PREFNAME == "ChallengeMode")
                {
                    PlayerPrefs.SetInt("levelSevenChallenge", 1);
                }
                else if (SceneModeManager.SELECTED_SCENE_PREFNAME == "SimulationMode")
                {
                    PlayerPrefs.SetInt("levelSevenSimulator", 1);
                }
                else
                {
                    PlayerPrefs.SetInt("levelSeven", 1);
                }
              
                break;

            case 6:

                Debug.Log(SceneModeManager.SELECTED_SCENE_PREFNAME);
                if (SceneModeManager.SELECTED_SCENE_PREFNAME == "DriftMode")
                {
                    PlayerPrefs.SetInt("levelEightDrift", 1);
                }
                else if (SceneModeManager.SELECTED_SCENE_PREFNAME == "FunMode")
                {
                    PlayerPrefs.SetInt("levelEightFun", 1);
                }
                else if (SceneModeManager.SELECTED_SCENE_PREFNAME == "ChallengeMode")
                {
                    PlayerPrefs.SetInt("levelEightChallenge", 1);
                }
                else if (SceneModeManager.SELECTED_SCENE_PREFNAME == "SimulationMode")
                {
                    PlayerPrefs.SetInt("levelEightSimulator", 1);
                }
                else
                {
                    PlayerPrefs.SetInt("levelEight", 1);
                }
               
                break;

            case 7:

                Debug.Log(SceneModeManager.SELECTED_SCENE_PREFNAME);
                if (SceneModeManager.SELECTED_SCENE_PREFNAME == "DriftMode")
                {
                    PlayerPrefs.SetInt("levelNineDrift", 1);
                }
                else if (SceneModeManager.SELECTED_SCENE_PREFNAME == "FunMode")
                {
                    PlayerPrefs.SetInt("levelNineFun", 1);
                }
                else if (SceneModeManager.SELECTED_SCENE_PREFNAME == "ChallengeMode")
                {
                    PlayerPrefs.SetInt("levelNineChallenge", 1);
                }
                else if (SceneModeManager.SELECTED_SCENE_PREFNAME == "SimulationMode")
                {
                    PlayerPrefs.SetInt("levelNineSimulator", 1);
                }
                else
                {
                    PlayerPrefs.SetInt("levelNine", 1);
                }
               
                break;

            case 8:

                Debug.Log(SceneModeManager.SELECTED_SCENE_PREFNAME);
                if (SceneModeManager.SELECTED_SCENE_PREFNAME == "DriftMode")
                {
                    PlayerPrefs.SetInt("levelTenDrift", 1);
                }
                else if (SceneModeManager.SELECTED_SCENE_PREFNAME == "FunMode")
                {
                    PlayerPrefs.SetInt("levelTenFun", 1);
                }
                else if (SceneModeManager.SELECTED_SCENE_PREFNAME == "ChallengeMode")
                {
                    PlayerPrefs.SetInt("levelTenChallenge", 1);
                }
                else if (SceneModeManager.SELECTED_SCENE_PREFNAME == "SimulationMode")
                {
                    PlayerPrefs.SetInt("levelTenSimulator", 1);
                }
                else
                {
                    PlayerPrefs.SetInt("levelTen", 1);
                }
                  
                break;
        }
        
    }


    /// <summary>
    /// Adds a fixed reward per level to PLAYER_CASH and saves it. The reward is 1000 times (number
    /// + 1) for levels 0 to 6, then 8000, 10000 and 12000 for levels 7, 8 and 9. The assignment
    /// inside the concatenation runs first, so the label shows the new total: with 2500 before
    /// level 1 it reads "Cash Earned 4500". Other numbers change nothing.
    /// </summary>
    void cashEarned(int number)
    {
        switch(number)
        {
            case 0:
                cashEarn.text = "Cash Earned " + (PLAYER_CASH = PLAYER_CASH + 1000);
                PlayerPrefs.SetInt("playerCash", PLAYER_CASH);
                break;


            case 1:
                cashEarn.text = "Cash Earned " + (PLAYER_CASH = PLAYER_CASH + 2000);
                PlayerPrefs.SetInt("playerCash", PLAYER_CASH);
                break;


            case 2:
                cashEarn.text = "Cash Earned " + (PLAYER_CASH = PLAYER_CASH + 3000);
                PlayerPrefs.SetInt("playerCash", PLAYER_CASH);
                break;


            case 3:
                cashEarn.text = "Cash Earned " + (PLAYER_CASH = PLAYER_CASH + 4000);
                PlayerPrefs.SetInt("playerCash", PLAYER_CASH);
                break;


            case 4:
                cashEarn.text = "Cash Earned " + (PLAYER_CASH = PLAYER_CASH + 5000);
                PlayerPrefs.SetInt("playerCash", PLAYER_CASH);
                break;


            case 5:
                cashEarn.text = "Cash Earned " + (PLAYER_CASH = PLAYER_CASH + 6000);
                PlayerPrefs.SetInt("playerCash", PLAYER_CASH);
                break;


            case 6:
                cashEarn.text = "Cash Earned " + (PLAYER_CASH = PLAYER_CASH + 7000);
                PlayerPrefs.SetInt("playerCash", PLAYER_CASH);
                break;


            case 7:
                // Levels 7 to 9 show the same new total under the prefix "Total Cash" instead of
                // "Cash Earned".
                cashEarn.text = "Total Cash" + (PLAYER_CASH = PLAYER_CASH + 8000);
                PlayerPrefs.SetInt("playerCash", PLAYER_CASH);
                break;


            case 8:
                cashEarn.text = "Total Cash" + (PLAYER_CASH = PLAYER_CASH + 10000);
                PlayerPrefs.SetInt("playerCash", PLAYER_CASH);
                break;


            case 9:
                cashEarn.text = "Total Cash" + (PLAYER_CASH = PLAYER_CASH + 12000);
                PlayerPrefs.SetInt("playerCash", PLAYER_CASH);
                break;
        }
    }


    /// <summary>
    /// Leaves the completion screen for the following level: mTimeManager.setPlayerCash runs first,
    /// then currentLevel is incremented before the scene load so the next GameManager's Awake reads
    /// the new level number.
    /// </summary>
    public void nextLevel()
    {
        mTimeManager.setPlayerCash();
      
        levelCompleteMenu.SetActive(false);

        Time.timeScale = 1;

        unlockLevels(PlayerPositionManager.currentLevel);

        // Static, so the new value survives the scene load below and drives objectiveSetter, the
        // star keys and the rewards in the next scene.
        PlayerPositionManager.currentLevel++;



        // The scene comes from the RCC behavior type: Custom returns to "levelSelection", while
        // Drift, Fun, Racing and Simulator load "DriftMode", "FunMode", "ChallengeMode" and
        // "SimulationMode". Any other type loads no scene, leaving the level running at speed 1
        // with the completion menu closed.
        if (RCC_Settings.Instance.behaviorType == RCC_Settings.BehaviorType.Custom)
        {
            Application.LoadLevel("levelSelection");
        }


        else if (RCC_Settings.instance.behaviorType == RCC_Settings.BehaviorType.Drift)
        {
            Application.LoadLevel("DriftMode");
        }
        else if (RCC_Settings.instance.behaviorType == RCC_Settings.BehaviorType.Fun)
        {
            Application.LoadLevel("FunMode");
        }
        else if (RCC_Settings.instance.behaviorType == RCC_Settings.BehaviorType.Racing)
        {
            Application.LoadLevel("ChallengeMode");
        }
        else if (RCC_Settings.instance.behaviorType == RCC_Settings.BehaviorType.Simulator)
        {
            Application.LoadLevel("SimulationMode");
        }


    }

    public void backToMain()
    {
        // isBannerCalled is static, so it keeps its value across scenes until it is reset here
        // before returning to the start menu.
        isBannerCalled = 0;

        Application.LoadLevel("startMenu");
    }


    /// <summary>
    /// Shared static counter with no reads in this class; only backToMain writes it, setting it to
    /// 0.
    /// </summary>
    public static int isBannerCalled = 0;
}

/// <summary>
/// Every frame, keeps this object's local height 0.32 above the wheel's local height while leaving
/// its own local x and z unchanged.
/// </summary>
public class CymeVoeSuspension : MonoBehaviour
{
    public GameObject wheel;

    void Update()
    {

        // Each localPosition is relative to its own parent, so the 0.32 offset matches a world
        // offset only when both objects share a parent frame; a wheel at local y -0.5 puts this
        // object at -0.18.
        transform.localPosition = new Vector3(transform.localPosition.x, wheel.transform.localPosition.y + 0.32f, transform.localPosition.z);
    }
}
