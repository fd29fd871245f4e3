// Small replacement for the camera and settings of the RCC car-controller package, written from
// GameManager's calls alone.
using UnityEngine;

public class RCC_Camera : MonoBehaviour
{
    public static RCC_Camera _instance;

    // The car the camera follows.
    public Transform playerCar;

    void Awake()
    {
        _instance = this;
    }
}

public class RCC_Settings
{
    public static RCC_Settings instance = new RCC_Settings();

    public bool useAccelerometerForSteering;
    public bool useSteeringWheelForSteering;
}
