using UnityEngine;

/// <summary>
/// The track's waypoint manager. When UseSpawnRange is set, cars are spawned with the skill
/// indices from FirstCarIndexSpawn to MaxCarSpawnRange, both included.
/// </summary>
public class IRDSWPManager : MonoBehaviour
{
    public bool UseSpawnRange = false;
    public int FirstCarIndexSpawn = 0;
    public int MaxCarSpawnRange = 0;
}
