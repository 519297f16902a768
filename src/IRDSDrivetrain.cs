using UnityEngine;

/// <summary>
/// A car's gearbox, clutch and fuel use.
/// </summary>
public class IRDSDrivetrain : MonoBehaviour
{
    public bool automaticTransmission = false;
    public bool automaticClucth = false;
    public float fuelConsumptionMultiplier = 1f;
}
