// Stand-in for the vehicle controller packages (BikeControl, RCC_CarControllerV3, RCC_UIController,
// Motorcycle_Controller, PoliceLights): vehicle physics is not rebuilt; they hold the values the game
// sets.
using System;
using UnityEngine;

public class BikeControl : MonoBehaviour
{
    [Serializable]
    public class BikeSetting
    {
        public float bikePower;
        public float brakePower;
        public float LimitForwardSpeed;
    }

    public BikeSetting bikeSetting = new BikeSetting();
    public int currentGear;
    public bool brake;
    public bool shift;
}

public class RCC_CarControllerV3 : MonoBehaviour
{
    public float engineTorque;
    public float brake;
    public float maxspeed;
}

public class RCC_UIController : MonoBehaviour
{
}

public class Motorcycle_Controller : MonoBehaviour
{
    public float speed;
}

public class PoliceLights : MonoBehaviour
{
    public bool activeLight;
}
