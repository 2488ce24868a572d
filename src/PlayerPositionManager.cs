using UnityEngine;

/// <summary>
/// Shows only the environment for currentLevel and moves the player vehicle to that level's start.
/// </summary>
public class PlayerPositionManager : MonoBehaviour {

    public GameManager mGameManager;

    //These are public gameobject arrays that we assign in the inspector
    public GameObject[] playerPositions;
    public GameObject[] levelItems;
    public GameObject playerHolder;

    //This works as a blockOut for a second or so that shows us the loading scene
    public GameObject blockOut;
    //This is a static variable that we update from the LevelLockManager script
    public static int currentLevel;
    
    void Awake()
    {
        // Cover stays on until the vehicle is placed, so the jump to the start point is not seen.
        blockOut.SetActive(true);
    }
    void Start()
    {
        showHideLevelItems(currentLevel);
        //We call a method to place our vehicle in the right position or guarenteed
        Invoke("playerPosition", 0.2f);
    }

    //This method places our vehicle in correct place after the scene is loaded
    void playerPosition()
    {
        setPlayerPosition(currentLevel);
        blockOut.SetActive(false);
    }

    //This method along with the below method helps us to SHOW AND HIDE the scenes.!!
    void showHideLevelItems(int num)
    {
        // Index num must be inside levelItems or every environment is destroyed.
        for (int i=0;i<levelItems.Length;i++)
        {
             if(i==num)
            {
                levelItems[i].SetActive(true);
            }

            else
            {
                Destroy(levelItems[i]);
            }
        }
    }

    //Below method places our vehicle in correct position in correct enviroment
    void setPlayerPosition(int num)
    {
        for (int i = 0; i<playerPositions.Length; i++)
        {
            if(i==num)
            {
                // Only the holder's first child is moved, so the selected truck must be child 0 at
                // that moment.
                playerHolder.transform.GetChild(0).gameObject.transform.position = playerPositions[i].transform.position;
                playerHolder.transform.GetChild(0).gameObject.transform.rotation = playerPositions[i].transform.rotation;
            }

            else
            
            {
                //Hiding other player positions in other enviroments to save the resourcess
                playerPositions[i].SetActive(false);
            }
        }
    }

   
	
}
