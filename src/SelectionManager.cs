using UnityEngine;

/// <summary>
/// Vehicle selection screen that cycles through three vehicles and passes the choice to
/// TruckSwitchManager.
/// </summary>
public class SelectionManager : MonoBehaviour {


    public GameObject[] vehicles;
    public GameObject[] descriptions;
    public string levelName;
    int  index=0;

    private void Awake()
    {
        // Restores normal time in case a previous scene left the game paused.
        Time.timeScale = 1;
    }

    //In below method we are getting back to our main menu
    public void backToMain()
    {
        Application.LoadLevel("StartMenu");
    }

    //In below method we store the index of the vehicle we chose so "TruckSwitchManger" can do its job later
    public void vehiclesSelection(int num)
    {
       
        // Stored in a static field so it is still there after the level scene loads.
        TruckSwitchManager.SELECTED_TRUCK = num;
        Application.LoadLevel(levelName);
        
    }

    //In below method we show the vehicle we select and hide the others
    void showAndHide(int number)
    {
        for (int i = 0; i < vehicles.Length; i++)
        {
            if (number == i)
            {
                vehicles[i].SetActive(true);
            }

            else
            {
               vehicles[i].SetActive(false);
            }
        }
    }

    public void changeDiscription(int number)
    {
        for (int i = 0; i < descriptions.Length; i++)
        {
            if(number==i)
            {
                descriptions[i].SetActive(true);
            }

            else
            {
                descriptions[i].SetActive(false);
            }
        }
    }

    //In below method we make move the vehicles one by one according to our choice and show its disceription with the below method
    public void moveLeft()
    {
        // Wraps index in the range 0 to 2; moving left from 0 goes to 2.
        if(index<=0)
        {
            index = 2;
        }

        else
        {
            index--;
        }
        
        
        showAndHide(index);
        changeDiscription(index);
    }

    public void moveRight()
    {
        if(index>=2)
        {
            // Moving right from 2 wraps to 0.
            index = 0;
        }

        else
        {
            index++;
        }
       
        
        showAndHide(index);
        changeDiscription(index);
    }
   
}
