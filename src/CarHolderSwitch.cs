/*
 * Keeps one of five player cars for the current level, points the RCC camera and the map at it,
 * and destroys the other four. It also sets the RCC steering mode through three pairs of flags:
 * wheel, buttons or tilt.
 */
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.UI;

public class CarHolderSwitch : MonoBehaviour
{
    public GameObject Player1;
    public GameObject Player2;
    public GameObject Player3;
    public GameObject Player4;
    public GameObject Player5;
    public RCC_Camera RccCamera;
    public MapCanvasController Map;

    private void Awake()
    {
        // Awake runs before any Start in the scene, so the camera and map targets are already set
        // by then.
        switchCar(PlayerPositionManager.currentLevel);
    }

    public void switchCar(int levelNum)
    {
        // Levels 0 to 4 pick cars 1 to 5, and levels 5 to 9 repeat that cycle. For example, level
        // 7 calls CarPlayer3. Any other level matches no case, so no car is activated and none is
        // destroyed.
        switch (levelNum)
        {
            case 0:
                CarPlayer1();
                break;
            case 1:
                CarPlayer2();
                break;
            case 2:
                CarPlayer3();
                break;
            case 3:
                CarPlayer4();
                break;
            case 4:
                CarPlayer5();
                break;
            case 5:
                CarPlayer1();
                break;
            case 6:
                CarPlayer2();
                break;
            case 7:
                CarPlayer3();
                break;
            case 8:
                CarPlayer4();
                break;
            case 9:
                CarPlayer5();
                break;

        }
    }

    public void CarPlayer1()
    {
        // The chosen car is activated and made the target of both the camera and the map before
        // the other cars are destroyed. Each CarPlayer method follows this same pattern for its
        // own car.
        Player1.SetActive(true);
        RccCamera.playerCar = Player1.transform;
        Map.playerTransform = Player1.transform;
        Destroy(Player2);
        Destroy(Player3);
        Destroy(Player4);
        Destroy(Player5);
    }

    public void CarPlayer2()
    {
        Player2.SetActive(true);
        RccCamera.playerCar = Player2.transform;
        Map.playerTransform = Player2.transform;
        Destroy(Player1);
        Destroy(Player3);
        Destroy(Player4);
        Destroy(Player5);
    }

    public void CarPlayer3()
    {
        Player3.SetActive(true);
        RccCamera.playerCar = Player3.transform;
        Map.playerTransform = Player3.transform;
        Destroy(Player1);
        Destroy(Player2);
        Destroy(Player4);
        Destroy(Player5);
    }

    public void CarPlayer4()
    {
        Player4.SetActive(true);
        RccCamera.playerCar = Player4.transform;
        Map.playerTransform = Player4.transform;
        Destroy(Player1);
        Destroy(Player2);
        Destroy(Player3);
        Destroy(Player5);
    }

    public void CarPlayer5()
    {
        Player5.SetActive(true);
        RccCamera.playerCar = Player5.transform;
        Map.playerTransform = Player5.transform;
        Destroy(Player1);
        Destroy(Player2);
        Destroy(Player3);
        Destroy(Player4);
    }
    public void usingStreeingNow()
    {

        // Wheel on and accelerometer off selects steering by the on-screen wheel.
        RCC_Settings.instance.useSteeringWheelForSteering = true;
        RCC_Settings.instance.useAccelerometerForSteering = false;

    }

    public void usingBTNNow()
    {
        // With both flags off, neither the wheel nor tilt steers, which is the button mode.
        RCC_Settings.instance.useSteeringWheelForSteering = false;
        RCC_Settings.instance.useAccelerometerForSteering = false;

    }

    public void usingTltNow()
    {
        // Accelerometer on and wheel off selects tilt steering.
        RCC_Settings.instance.useSteeringWheelForSteering = false;
        RCC_Settings.instance.useAccelerometerForSteering = true;
    }
}
