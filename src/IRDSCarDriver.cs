using UnityEngine;

/// <summary>
/// One opponent with its own car: the prefab's name, the driver's name and the car's colour.
/// </summary>
[System.Serializable]
public class IRDSCarDriver
{
    public string car = "";
    public string driverName = "";
    public Color carColor;
}
