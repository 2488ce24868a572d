// Stand-in for Realistic Car Controller: the shared RCC_Settings (reached as instance and
// Instance) with the settings the game writes, and RCC_Camera's target car. No driving.
using UnityEngine;

public class RCC_Settings : ScriptableObject
{
    public enum BehaviorType { Custom, Simulator, Racing, SimFree, Drift, Fun }

    static RCC_Settings shared;
    public static RCC_Settings instance { get { return shared ?? (shared = new RCC_Settings { name = "RCC_Settings" }); } }
    public static RCC_Settings Instance { get { return instance; } }

    public BehaviorType behaviorType;
    public bool useSteeringWheelForSteering;
    public bool useAccelerometerForSteering;
    public float maxGearShiftingSoundVolume = .25f;
    public float maxCrashSoundVolume = .5f;
    public float maxWindSoundVolume = .1f;
    public float maxBrakeSoundVolume = .1f;
}

public class RCC_Camera : MonoBehaviour
{
    public Transform playerCar;
    public override string Describe() { return playerCar ? "playerCar " + playerCar.gameObject.name : null; }
}
