using UnityEngine;

/// <summary>
/// Marks the depth point in front of a car that the camera looks for.
/// </summary>
public class IRDSObjectDepthPointFinder : MonoBehaviour
{
}
