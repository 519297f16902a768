using UnityEngine;

/// <summary>
/// Steers a car along the track's waypoints while it is enabled.
/// </summary>
public class IRDSNavigateTWaypoints : MonoBehaviour
{
}
