/*
 * Builds the level-select screen from saved progress. Awake reads unlock flags for levels two to
 * ten in five modes, plus one shared set of star counts, from PlayerPrefs. Start copies each
 * mode's flags into a nine-slot array and lets lockUnlock pick the array that matches the loaded
 * scene's name. It then lights star icons and calls ShowAds on the Kaizen object found in Awake. A
 * button press calls startLevel, which hands the chosen index to PlayerPositionManager through a
 * static field and loads the "loading" scene.
 */
using UnityEngine;
using UnityEngine.UI;
public class LevelLockManager : MonoBehaviour {


    /// <summary>
    /// Found in Awake and used once at the end of Start, so a Kaizen object must exist in the scene
    /// or that call throws a NullReferenceException.
    /// </summary>
    Kaizen kaizenAds;
    /// <summary>
    /// Each array holds one level's star icons in order, and starRecieved activates the first N of
    /// them, so element 0 should be the first star to light.
    /// </summary>
    public GameObject[] OnStarsLevelOne;
    public GameObject[] OnStarsLevelTwo;
    public GameObject[] OnStarsLevelThree;
    public GameObject[] OnStarsLevelFour;
    public GameObject[] OnStarsLevelFive;
    public GameObject[] OnStarsLevelSix;
    public GameObject[] OnStarsLevelSeven;
    public GameObject[] OnStarsLevelEight;
    public GameObject[] OnStarsLevelNine;
    public GameObject[] OnStarsLevelTen;

    /// <summary>
    /// Slot 0 holds the level-two flag and slot 8 the level-ten flag. Level one has no slot, so it
    /// is never locked by this script. All five arrays use this same layout.
    /// </summary>
    int[] levelLocks = new int[9];
    int[] DriftlevelLocks = new int[9];
    int[] levelLocksChallenge = new int[9];
    int[] levelLocksFun = new int[9];
    int[] levelLocksSimulator = new int[9];
    /// <summary>
    /// Stars are read from one set of keys ("levelOneStars" and so on) whatever mode the scene is
    /// for, so every mode's screen shows the same star counts.
    /// </summary>
    int levelOneStars;
    int levelTwoStars;
    int levelThreeStars;
    int levelFourStars;
    int levelFiveStars;
    int levelSixStars;
    int levelSevenStars;
    int levelEightStars;
    int levelNineStars;
    int levelTenStars;

    /// <summary>
    /// The field names double as PlayerPrefs keys, including the "levelThere" spelling, so a flag
    /// saved under any other spelling is never seen here.
    /// </summary>
    int levelTwo;
    int levelThere;
    int levelFour;
    int levelFive;
    int levelSix;
    int levelSeven;
    int levelEight;
    int levelNine;
    int levelTen;

    //DRIFT MODE
    int levelTwoDrift;
    int levelThereDrift;
    int levelFourDrift;
    int levelFiveDrift;
    int levelSixDrift;
    int levelSevenDrift;
    int levelEightDrift;
    int levelNineDrift;
    int levelTenDrift;

    //cHALLENGE MODE
    int levelTwoChallenge;
    int levelThereChallenge;
    int levelFourChallenge;
    int levelFiveChallenge;
    int levelSixChallenge;
    int levelSevenChallenge;
    int levelEightChallenge;
    int levelNineChallenge;
    int levelTenChallenge;

    //FUN MODE
    int levelTwoFun;
    int levelThereFun;
    int levelFourFun;
    int levelFiveFun;
    int levelSixFun;
    int levelSevenFun;
    int levelEightFun;
    int levelNineFun;
    int levelTenFun;

    //SIMULATOR MODE
    int levelTwoSimulator;
    int levelThereSimulator;
    int levelFourSimulator;
    int levelFiveSimulator;
    int levelSixSimulator;
    int levelSevenSimulator;
    int levelEightSimulator;
    int levelNineSimulator;
    int levelTenSimulator;
    

    /// <summary>
    /// buttons[i] is paired with slot i of whichever lock array the scene selects, so buttons[0] is
    /// the level-two button. At least nine entries are needed in the five mode scenes.
    /// </summary>
    public GameObject[] buttons;
    public string LevelName;
    public GameObject SceneMode;



    /// <summary>
    /// Awake runs before Start, so every flag and star count is loaded before Start copies them
    /// into arrays. PlayerPrefs.GetInt returns 0 for a missing key, so on a first run every level
    /// reads as locked with zero stars.
    /// </summary>
    private void Awake()
    {
        kaizenAds = FindObjectOfType<Kaizen>();
        levelTwo = PlayerPrefs.GetInt("levelTwo");
        levelThere = PlayerPrefs.GetInt("levelThere");
        levelFour = PlayerPrefs.GetInt("levelFour");
        levelFive = PlayerPrefs.GetInt("levelFive");
        levelSix = PlayerPrefs.GetInt("levelSix");
        levelSeven = PlayerPrefs.GetInt("levelSeven");
        levelEight = PlayerPrefs.GetInt("levelEight");
        levelNine = PlayerPrefs.GetInt("levelNine");
        levelTen = PlayerPrefs.GetInt("levelTen");


       

       

        //DRIFT MODE
        levelTwoDrift = PlayerPrefs.GetInt("levelTwoDrift");
        levelThereDrift = PlayerPrefs.GetInt("levelThereDrift");
        levelFourDrift = PlayerPrefs.GetInt("levelFourDrift");
        levelFiveDrift = PlayerPrefs.GetInt("levelFiveDrift");
        levelSixDrift = PlayerPrefs.GetInt("levelSixDrift");
        levelSevenDrift = PlayerPrefs.GetInt("levelSevenDrift");
        levelEightDrift = PlayerPrefs.GetInt("levelEightDrift");
        levelNineDrift = PlayerPrefs.GetInt("levelNineDrift");
        levelTenDrift = PlayerPrefs.GetInt("levelTenDrift");
       
       

        //FUN MODE
       
        levelTwoFun= PlayerPrefs.GetInt("levelTwoFun");
        levelThereFun= PlayerPrefs.GetInt("levelThereFun");
        levelFourFun= PlayerPrefs.GetInt("levelFourFun");
        levelFiveFun= PlayerPrefs.GetInt("levelFiveFun");
        levelSixFun= PlayerPrefs.GetInt("levelSixFun");
        levelSevenFun= PlayerPrefs.GetInt("levelSevenFun");
        levelEightFun= PlayerPrefs.GetInt("levelEightFun");
        levelNineFun= PlayerPrefs.GetInt("levelNineFun");
        levelTenFun= PlayerPrefs.GetInt("levelTenFun");

        

        //CHALLENGE MODE
        levelTwoChallenge=PlayerPrefs.GetInt("levelTwoChallenge");
        levelThereChallenge = PlayerPrefs.GetInt("levelThereChallenge");
        levelFourChallenge = PlayerPrefs.GetInt("levelFourChallenge");
        levelFiveChallenge = PlayerPrefs.GetInt("levelFiveChallenge");
        levelSixChallenge = PlayerPrefs.GetInt("levelSixChallenge");
        levelSevenChallenge = PlayerPrefs.GetInt("levelSevenChallenge");
        levelEightChallenge = PlayerPrefs.GetInt("levelEightChallenge");
        levelNineChallenge = PlayerPrefs.GetInt("levelNineChallenge");
        levelTenChallenge = PlayerPrefs.GetInt("levelTenChallenge");

        //Simulator mode
        levelTwoSimulator = PlayerPrefs.GetInt("levelTwoSimulator");
        levelThereSimulator = PlayerPrefs.GetInt("levelThereSimulator");
        levelFourSimulator = PlayerPrefs.GetInt("levelFourSimulator");
        levelFiveSimulator = PlayerPrefs.GetInt("levelFiveSimulator");
        levelSixSimulator = PlayerPrefs.GetInt("levelSixSimulator");
        levelSevenSimulator = PlayerPrefs.GetInt("levelSevenSimulator");
        levelEightSimulator = PlayerPrefs.GetInt("levelEightSimulator");
        levelNineSimulator = PlayerPrefs.GetInt("levelNineSimulator");
        levelTenSimulator = PlayerPrefs.GetInt("levelTenSimulator");

        gettingStarValues();

    }
    /// <summary>
    /// Gathers the loose per-level fields into index-ordered arrays so one loop per mode can walk
    /// them.
    /// </summary>
    void Start()
    {
        //Here we store the 1 and 0 values that we get fromt the prefs after the completion of every level
        //here we lock and unlock the levels we have completed
        levelLocks[0] = levelTwo;
        levelLocks[1] = levelThere;
        levelLocks[2] = levelFour;
        levelLocks[3] = levelFive;
        levelLocks[4] = levelSix;
        levelLocks[5] = levelSeven;
        levelLocks[6] = levelEight;
        levelLocks[7] = levelNine;
        levelLocks[8] = levelTen;

        //for DRIFT mode
        DriftlevelLocks[0] = levelTwoDrift;
        DriftlevelLocks[1] = levelThereDrift;
        DriftlevelLocks[2] = levelFourDrift;
        DriftlevelLocks[3] = levelFiveDrift;
        DriftlevelLocks[4] = levelSixDrift;
        DriftlevelLocks[5] = levelSevenDrift;
        DriftlevelLocks[6] = levelEightDrift;
        DriftlevelLocks[7] = levelNineDrift;
        DriftlevelLocks[8] = levelTenDrift;

        //FOR FUN MODE
        levelLocksFun[0] = levelTwoFun;
        levelLocksFun[1] = levelThereFun;
        levelLocksFun[2] = levelFourFun;
        levelLocksFun[3] = levelFiveFun;
        levelLocksFun[4] = levelSixFun;
        levelLocksFun[5] = levelSevenFun;
        levelLocksFun[6] = levelEightFun;
        levelLocksFun[7] = levelNineFun;
        levelLocksFun[8] = levelTenFun;

        //FOR CHALLENGE MODE
        levelLocksChallenge[0] = levelTwoChallenge;
        levelLocksChallenge[1] = levelThereChallenge;
        levelLocksChallenge[2] = levelFourChallenge;
        levelLocksChallenge[3] = levelFiveChallenge;
        levelLocksChallenge[4] = levelSixChallenge;
        levelLocksChallenge[5] = levelSevenChallenge;
        levelLocksChallenge[6] = levelEightChallenge;
        levelLocksChallenge[7] = levelNineChallenge;
        levelLocksChallenge[8] = levelTenChallenge;

        //for simulator mode
        levelLocksSimulator[0] = levelTwoSimulator;
        levelLocksSimulator[1] = levelThereSimulator;
        levelLocksSimulator[2] = levelFourSimulator;
        levelLocksSimulator[3] = levelFiveSimulator;
        levelLocksSimulator[4] = levelSixSimulator;
        levelLocksSimulator[5] = levelSevenSimulator;
        levelLocksSimulator[6] = levelEightSimulator;
        levelLocksSimulator[7] = levelNineSimulator;
        levelLocksSimulator[8] = levelTenSimulator;

        // lockUnlock and allLevelStars only need the values loaded in Awake. The ad request comes
        // last, after the screen is set up.
        lockUnlock();
        allLevelStars();
        kaizenAds.ShowAds();

    }
    /// <summary>
    /// Only the five scene names below are handled; in any other scene no button is touched. A
    /// value of 0 makes the button non-interactable and leaves its first child in place. Any other
    /// value, negative included, destroys the first child and leaves interactable unchanged. For
    /// example, in "FunMode" with levelLocksFun = {1, 1, 0, 0, 0, 0, 0, 0, 0}, buttons 0 and 1 lose
    /// their first child and buttons 2 to 8 are disabled.
    /// </summary>
    void lockUnlock()
    {
        //THIS IS OUR BIG METHOD THAT WILL LOCK AND UNLOCK THE ENEVIROMENTS AS SOON AS WE PLAY THEM ONE AFTER AN OTHER
        if(Application.loadedLevelName == "levelSelection")
        {
            for (int i = 0; i < levelLocks.Length; i++)
            {
                int checkValue = levelLocks[i];
                if(checkValue==0)
                {
                    Debug.Log("value of num is now  " + checkValue);
                    buttons[i].transform.GetComponent<Button>().interactable = false;
                }

                else
                {
                    
                    // Destroy takes effect at the end of the frame, and child index 0 is decided
                    // by hierarchy order, so the object to remove must be the button's first
                    // child.
                    Destroy(buttons[i].transform.GetChild(0).gameObject);
                }
            }

        }

        else if (Application.loadedLevelName == "DriftMode")
        {
            for (int i = 0; i < DriftlevelLocks.Length; i++)
            {
                int checkValue = DriftlevelLocks[i];
                if (checkValue == 0)
                {
                    Debug.Log("value of num is now  " + checkValue);
                    buttons[i].transform.GetComponent<Button>().interactable = false;
                }

                else
                {

                    Destroy(buttons[i].transform.GetChild(0).gameObject);
                }
            }
        }

        else if (Application.loadedLevelName == "FunMode")
        {
            for (int i = 0; i < levelLocksFun.Length; i++)
            {
                int checkValue = levelLocksFun[i];
                if (checkValue == 0)
                {
                    Debug.Log("value of num is now  " + checkValue);
                    buttons[i].transform.GetComponent<Button>().interactable = false;
                }

                else
                {

                    Destroy(buttons[i].transform.GetChild(0).gameObject);
                }
            }
        }

        else if (Application.loadedLevelName == "ChallengeMode")
        {
            for (int i = 0; i < levelLocksChallenge.Length; i++)
            {
                int checkValue = levelLocksChallenge[i];
                if (checkValue == 0)
                {
                    Debug.Log("value of num is now  " + checkValue);
                    buttons[i].transform.GetComponent<Button>().interactable = false;
                }

                else
                {

                    Destroy(buttons[i].transform.GetChild(0).gameObject);
                }
            }
        }

        else if (Application.loadedLevelName == "SimulationMode")
        {
            for (int i = 0; i < levelLocksSimulator.Length; i++)
            {
                int checkValue = levelLocksSimulator[i];
                if (checkValue == 0)
                {
                    Debug.Log("value of num is now  " + checkValue);
                    buttons[i].transform.GetComponent<Button>().interactable = false;
                }

                else
                {

                    Destroy(buttons[i].transform.GetChild(0).gameObject);
                }
            }
        }
    }

    //In below method we assign the value to PlayerPositionManager script so when the level get loaded we already have data
    public void startLevel(int levelNumber)
    {
        // The static field outlives the scene load. PlayerPositionManager uses it to choose which
        // levelItems and playerPositions entry to keep, and TimeManager uses it to index
        // levelTimes. levelNumber is therefore a zero-based index into those arrays, not the
        // level's displayed number.
        PlayerPositionManager.currentLevel = levelNumber;
        Application.LoadLevel("loading");
        
    }

    //from below method we get out stars that we have earnd in different enviroments and store them in variables
    void gettingStarValues()
    {
        // As with the lock flags, a missing key yields 0 stars.
        levelOneStars = PlayerPrefs.GetInt("levelOneStars");
        Debug.Log(levelOneStars + " This is we get from Prefs for stars");
        levelTwoStars = PlayerPrefs.GetInt("levelTwoStars");
        levelThreeStars = PlayerPrefs.GetInt("levelThreeStars");
        levelFourStars = PlayerPrefs.GetInt("levelFourStars");
        levelFiveStars = PlayerPrefs.GetInt("levelFiveStars");
        levelSixStars = PlayerPrefs.GetInt("levelSixStars");
        levelSevenStars = PlayerPrefs.GetInt("levelSevenStars");
        levelEightStars = PlayerPrefs.GetInt("levelEightStars");
        levelNineStars = PlayerPrefs.GetInt("levelNineStars");
        levelTenStars = PlayerPrefs.GetInt("levelTenStars");
    }

    /// <summary>
    /// Pairs each level's icon array with its count; the order of the pairs does not matter because
    /// each call is independent.
    /// </summary>
    void allLevelStars()
    {
        //In below method we check the values of the different levels that we get from the PlayerPrefs and 
        //activate the star game objects
        starRecieved(OnStarsLevelOne,levelOneStars);
        starRecieved(OnStarsLevelTwo, levelTwoStars);
        starRecieved(OnStarsLevelThree, levelThreeStars);
        starRecieved(OnStarsLevelFour, levelFourStars);
        starRecieved(OnStarsLevelFive, levelFiveStars);
        starRecieved(OnStarsLevelSix, levelSixStars);
         starRecieved(OnStarsLevelSeven, levelSevenStars);
        starRecieved(OnStarsLevelEight, levelEightStars);
        starRecieved(OnStarsLevelNine, levelNineStars);
        starRecieved(OnStarsLevelTen, levelTenStars);
    }
    /// <summary>
    /// Activates elements 0 to number-1 and never deactivates any, so icons left active in the
    /// scene stay on. A number of 0 or less lights none. A number larger than the array length
    /// throws an IndexOutOfRangeException. For example, number = 2 activates OnStarsArray[0] and
    /// OnStarsArray[1].
    /// </summary>
    public void starRecieved(GameObject[] OnStarsArray,int number)
    {
        for(int i=0;i<number;i++)
        {
            OnStarsArray[i].SetActive(true);
        }

    }
    public void backToMain()
    {
        Application.LoadLevel("startMenu");
    }

    public void backToShop()
    {
        Application.LoadLevel("shop");
    }
    /// <summary>
    /// Only hides the SceneMode object in this scene; no scene is loaded.
    /// </summary>
    public void CareerMode()
    {
        SceneMode.SetActive(false);
    }
    /// <summary>
    /// Loads a scene named "SceneMode", which is a different thing from the SceneMode field that
    /// CareerMode hides.
    /// </summary>
    public void backToSceneMode()
    {
        Application.LoadLevel("SceneMode");
    }
}
