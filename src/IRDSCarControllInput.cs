using UnityEngine;

/// <summary>
/// Decides who drives the car: the player's input or the AI.
/// </summary>
public class IRDSCarControllInput : MonoBehaviour
{
    public bool playerCar = false;
    public bool controlAI = false;
    public bool startEngine = false;

    /// <summary>
    /// The drivetrain on the same car.
    /// </summary>
    public IRDSDrivetrain GetDrivetrain()
    {
        return GetComponent<IRDSDrivetrain>();
    }
}
