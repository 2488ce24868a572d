/*
 * Runs the truck shop for four trucks. Awake reads each truck's bought flag from PlayerPrefs.
 * Start writes the shared GameManager.PLAYER_CASH balance into the text and sets each truck's buy,
 * price and play buttons from its flag. A purchase method checks the balance against that truck's
 * price: when short, it swaps the truck panel for the out-of-cash panel; otherwise it deducts the
 * price, saves cash and the flag, and reruns Start so all four trucks refresh.
 */
using UnityEngine;
using UnityEngine.UI;

public class vehicleLockManager : MonoBehaviour {

    public Text plyerCash;
    public GameObject outOfCash;
    public GameObject truckHolder;
    /// <summary>
    /// Prices for trucks one to four, compared against PLAYER_CASH by the matching unlockVehicle
    /// method.
    /// </summary>
    int firstTruckPrice=5000;
    int secondTruckPrice=10000;
    int thirdTruckPrice=15000;
    int forthTruckPrice=25000;

    /// <summary>
    /// 0 means not bought and any value of 1 or more means bought. A negative value matches neither
    /// branch of the unlock methods, so the buttons keep their scene state.
    /// </summary>
    int firstTruckIsLocked;
    int secondTruckIsLocked;
    int thridTruckIsLocked;
    int forthTruckIsLocked;
    public GameObject buyBTN1;
    public GameObject playBTN1;
    public GameObject priceBTN1;

    public GameObject buyBTN2;
    public GameObject playBTN2;
    public GameObject priceBTN2;

    public GameObject buyBTN3;
    public GameObject playBTN3;
    public GameObject priceBTN3;

    public GameObject buyBTN4;
    public GameObject playBTN4;
    public GameObject priceBTN4;

    /// <summary>
    /// A missing key reads as 0, so every truck starts unbought.
    /// </summary>
    void Awake()
    {
        firstTruckIsLocked = PlayerPrefs.GetInt("firstLocked");
        Debug.Log(firstTruckIsLocked + " this is my value");
        secondTruckIsLocked = PlayerPrefs.GetInt("secondLocked");
        thridTruckIsLocked = PlayerPrefs.GetInt("thirdLocked");
        forthTruckIsLocked = PlayerPrefs.GetInt("forthLocked");

    }
    // Use this for initialization
    void Start () {
        // Concatenating with string.Empty turns the integer balance into the displayed text.
        plyerCash.text = string.Empty + GameManager.PLAYER_CASH;
        unlockFirstTruck();
        unlockSecondTruck();
        unlockThirdTruck();
        unlockForthTruck();

	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// In the unbought state the price button is not touched, so it stays as set in the scene. In
    /// the bought state the buy and price buttons are hidden and the play button is shown. The
    /// other three unlock methods follow the same pattern.
    /// </summary>
    void unlockFirstTruck()
    {
        if(firstTruckIsLocked==0)
        {
            buyBTN1.SetActive(true);
            playBTN1.SetActive(false);
        }

        else if (firstTruckIsLocked >=1)
        {
            buyBTN1.SetActive(false);
            priceBTN1.SetActive(false);
            playBTN1.SetActive(true);
        }
    }

    void unlockSecondTruck()
    {
        if (secondTruckIsLocked == 0)
        {
            buyBTN2.SetActive(true);
            playBTN2.SetActive(false);
        }

        else if (secondTruckIsLocked >= 1)
        {
            buyBTN2.SetActive(false);
            priceBTN2.SetActive(false);
            playBTN2.SetActive(true);
        }
    }

    void unlockThirdTruck()
    {
        if (thridTruckIsLocked == 0)
        {
            buyBTN3.SetActive(true);
            playBTN3.SetActive(false);
        }

        else if (thridTruckIsLocked >= 1)
        {
            buyBTN3.SetActive(false);
            priceBTN3.SetActive(false);
            playBTN3.SetActive(true);
        }
    }
    void unlockForthTruck()
    {
        if (forthTruckIsLocked == 0)
        {
            buyBTN4.SetActive(true);
            playBTN4.SetActive(false);
        }

        else if (forthTruckIsLocked >= 1)
        {
            buyBTN4.SetActive(false);
            priceBTN4.SetActive(false);
            playBTN4.SetActive(true);
        }
    }

    /// <summary>
    /// Swaps the truck panel for the out-of-cash panel; backToSelection reverses exactly these two
    /// calls.
    /// </summary>
    void ShowOutOfCash()
    {
        truckHolder.SetActive(false);
        outOfCash.SetActive(true);
    }

    public void backToSelection()
    {
        truckHolder.SetActive(true);
        outOfCash.SetActive(false);
    }
    /// <summary>
    /// A balance equal to the price is enough. For example, with 12000 cash, buying truck two
    /// (10000) leaves 2000, which is saved under "playerCash". Buying truck one afterwards fails
    /// because 2000 &lt; 5000, so the out-of-cash panel is shown. The balance is saved before the
    /// flag, and both are written through PlayerPrefs.
    /// </summary>
    public void unlockVehicleONE()
    {
        if(GameManager.PLAYER_CASH<firstTruckPrice)
        {
           ShowOutOfCash();
        }

        else if (GameManager.PLAYER_CASH >= firstTruckPrice)
        {
            GameManager.PLAYER_CASH -= firstTruckPrice;
            PlayerPrefs.SetInt("playerCash",GameManager.PLAYER_CASH);
            firstTruckIsLocked=1;
            PlayerPrefs.SetInt("firstLocked", firstTruckIsLocked);
            unlockFirstTruck();
            // Start is called again to refresh the cash text and every truck's buttons.
            Start();
        }
    }

    public void unlockVehicleTWO()
    {
        if (GameManager.PLAYER_CASH < secondTruckPrice)
        {
            ShowOutOfCash();
        }

        else if (GameManager.PLAYER_CASH >= secondTruckPrice)
        {
            GameManager.PLAYER_CASH -= secondTruckPrice;
            PlayerPrefs.SetInt("playerCash", GameManager.PLAYER_CASH);
            secondTruckIsLocked = 1;
            PlayerPrefs.SetInt("secondLocked", secondTruckIsLocked);
            // Rerunning Start re-reads PLAYER_CASH for the text and re-applies all four flags, so
            // the new balance and this truck's play button appear together.
            Start();
        }
    }

    public void unlockVehicleThird()
    {
        if (GameManager.PLAYER_CASH < thirdTruckPrice)
        {
            ShowOutOfCash();
        }

        else if (GameManager.PLAYER_CASH >= thirdTruckPrice)
        {
            GameManager.PLAYER_CASH -= thirdTruckPrice;
            PlayerPrefs.SetInt("playerCash", GameManager.PLAYER_CASH);
            thridTruckIsLocked = 1;
            PlayerPrefs.SetInt("thirdLocked", thridTruckIsLocked);
            Start();
        }
    }
    public void unlockVehicleForth()
    {
        if (GameManager.PLAYER_CASH < forthTruckPrice)
        {
            ShowOutOfCash();
        }

        else if (GameManager.PLAYER_CASH >= forthTruckPrice)
        {
            GameManager.PLAYER_CASH -= forthTruckPrice;
            PlayerPrefs.SetInt("playerCash", GameManager.PLAYER_CASH);
            forthTruckIsLocked = 1;
            PlayerPrefs.SetInt("forthLocked", forthTruckIsLocked);
            Start();
        }
    }

}
