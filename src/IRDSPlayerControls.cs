/*
 * Holds the player's bindings on the car, with the same eight string and ten KeyCode fields as
 * IRDSControlAsigments. The tests look up each field here by that class's field name, so renaming
 * a field in only one class makes the lookup fail.
 */
using UnityEngine;

/// <summary>
/// The axis and button names and keys that the player's car reads.
/// </summary>
public class IRDSPlayerControls : MonoBehaviour
{
    public string steeringAxis = "";
    public string throttleAxis = "";
    public string brakeAxis = "";
    public string shiftUpButton = "";
    public string shiftDownButton = "";
    public string handbrakeButton = "";
    public string clutchAxis = "";
    public string startEngineButton = "";

    public KeyCode throttleKey;
    public KeyCode altThrottleKey;
    public KeyCode brakesKey;
    public KeyCode leftKey;
    public KeyCode rightKey;
    public KeyCode handbrakeKey;
    public KeyCode shiftUpKey;
    public KeyCode shiftDownKey;
    public KeyCode clutchKey;
    public KeyCode startEngineKey;
}
