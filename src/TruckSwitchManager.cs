using UnityEngine;

/// <summary>
/// Activates the truck picked on the selection screen and switches control schemes.
/// </summary>
public class TruckSwitchManager : MonoBehaviour {

    //Following value is being recieved from Selectionmanager
    public static int SELECTED_TRUCK=0;
    public GameObject btn6x;
    public GameObject btn4x;
    public GameObject CarCam;
    public GameObject p1;
    public GameObject p3;
    public GameObject p4;
    public GameObject streeing;
    public GameObject btns;
    public GameObject tlit;
   
    float defaultEngineTourque;
    float defaultEngineRPM;
    float defaultTruckSpeed;

    float addedEngineTourque;
    float addedEngineRPM;
    float addedTruckSpeed;
   
    private bool isPoweredUP;
    private bool isStreering;
   
    

    // Use this for initialization
    void Awake()
    {
       
    }
	void Start () {
        //In start method up first Switch the vehicle on which Players had tapped on menu screen

        switchManager(SELECTED_TRUCK);
        btn4x.SetActive(false);
        btns.SetActive(false);
        CarCam.SetActive(true);

        // The defaults are never set, so these come out as 3000 and 4000.
        addedEngineTourque = defaultEngineTourque + 3000f;
        addedEngineRPM = defaultEngineRPM + 4000f;

    }

    //With the below Switch Manager we switch between our cars
    public void switchManager(int truckNumber)
    {
        
        switch (truckNumber)
        {
            case 0:
                nowInP1();
                break;
            case 1:
                nowInP3();
                break;
            case 2:
                nowInP4();
                break;
                       
        }
    }

    //In below Methods we destroy other cars and only play the car we selected
    void nowInP1()
    {
       
        p1.SetActive(true);
        Destroy(p3);
        Destroy(p4);
    }

    void nowInP3()
    {
        
        p3.SetActive(true);
        Destroy(p1);
        Destroy(p4);

    }

    void nowInP4()
    {
       
        p4.SetActive(true);
        Destroy(p1);
        Destroy(p3);

    }

    //below Methods are used to switch between accelrometer controller and 
    //Buttons controller and tilt vehicle controller 
    public void useStreeingNow()
    {

        streeing.SetActive(false);
        btns.SetActive(false);
        tlit.SetActive(true);

    }

    public void useBTNnow()
    {

        streeing.SetActive(true);
        btns.SetActive(false);
        tlit.SetActive(false);
    }

    public void useTiltNow()
    {
        streeing.SetActive(false);
        btns.SetActive(true);
        tlit.SetActive(false);
    }

    public void toggleGear()
    {
       
        
    }

    //Below Method Changes the Power of Vehicle
	public void changePower()
    {

        // Each call flips the state, so the 6x and 4x buttons always show opposite states.
        isPoweredUP = !isPoweredUP;

        if (isPoweredUP)
        {
         
        }

        else if (!isPoweredUP)
        {
           }

        btn6x.SetActive(!isPoweredUP);
        btn4x.SetActive(isPoweredUP);

    }
    //Below Method toggles the controls of Vehicle to Left and right buttons
    public void toggleControls()
    {
       

        // Flips between the steering object and the button controls; exactly one is shown after
        // each call.
        isStreering = !isStreering;

        if (isStreering)
        {
            
        }

        else if (!isStreering)
        {
            
        }

        streeing.SetActive (!isStreering);
        btns.SetActive(isStreering);
	}
}
