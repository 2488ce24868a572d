using UnityEngine;

public class ParkingManager : MonoBehaviour
{
    /// <summary>
    /// Static flags, reset in Awake so they do not carry over from an earlier scene load.
    /// </summary>
    public static bool isParked;
    public static bool isAtDestination;
    public GameManager mGameManger;
    public DestinationManager destinationManager;
    public GameObject Park;

    private void Awake()
    {
        isParked = false;
        isAtDestination = false;
        mGameManger = FindObjectOfType<GameManager>();
    }

    private void Update()
    {
       
    }

    /// <summary>
    /// Completion also needs isAtDestination set elsewhere. The scene must contain an object named
    /// Park with a DestinationManager, whose CameraManagement completes the level one second later.
    /// </summary>
    public void checkForParking()
    {
        isParked = true;
        if (isParked && isAtDestination)
        {
           
                Park = GameObject.Find("Park");
                destinationManager = (DestinationManager) Park.GetComponent(typeof(DestinationManager));
                destinationManager.CameraManagement();
            
        }
    }

    public void LevelComplete()
    {
        mGameManger.levelComplete();
    }
}
