using UnityEngine;

/// <summary>
/// The race's statistics; laps is the length of the race.
/// </summary>
public class IRDSStatistics : MonoBehaviour
{
    public int laps = 0;
}
