/*
 * Holds one car's driver state as public fields: the name, skill index, pit and respawn flags,
 * respawn and unstuck timers, and 25 float driving factors.
 */
using UnityEngine;

/// <summary>
/// The AI driver of a car, the player's car included: its name, skill index, respawn rules and
/// driving factors.
/// </summary>
public class IRDSCarControllerAI : MonoBehaviour
{
    /// <summary>
    /// The tests expect a spawn-range race to fill this in grid order, for example 3, 4, 5, 6, 7
    /// for a range starting at 3.
    /// </summary>
    public int MAX_INDEX_OF_SKILL = 0;
    public string playerName = "";
    public bool pitsAutopilot = false;
    public bool respawn = false;
    public bool respawnAtWP = false;
    public bool threeWideStyle = false;
    public float respawnTimer = 0f;
    public float unstuckTime = 0f;

    /// <summary>
    /// These 25 floats match the Min/Max pairs of IRDSDriverSettings. The tests count them by
    /// reflection and expect exactly 25, so adding another float field here breaks that count.
    /// </summary>
    public float AggressivenessOnBrake = 0f;
    public float SpeedSteeringFactor = 0f;
    public float LOOKAHEAD_FACTOR = 0f;
    public float CorneringSpeedFactor = 0f;
    public float MaxDriftAngle = 0f;
    public float steeringDriftFactor = 0f;
    public float sideAvoidingFactor = 0f;
    public float collisionSideFactor = 0f;
    public float OvertakeFactor = 0f;
    public float HumanError = 0f;
    public float OVERTAKE_SPEED_DIFERENCE = 0f;
    public float OVERTAKE_OFFSET_INCREMENT_MAX = 0f;
    public float OVERTAKE_OFFSET_INCREMENT_MIN = 0f;
    public float shiftFactor = 0f;
    public float tyreChangePorcenage = 0f;
    public float fuelloadPorcentage = 0f;
    public float FullAccelMaring = 0f;
    public float frontCollDist = 0f;
    public float backCollDist = 0f;
    public float sideMargin = 0f;
    public float heightMargin = 0f;
    public float LENGTH_MARGIN = 0f;
    public float SIDE_MARGIN = 0f;
    public float driftingThrotleFactor = 0f;
    public float backToLineIncrement = 0f;

    public void SetRespawnTimer(float time)
    {
        respawnTimer = time;
    }

    public void SetUnstuckTime(float time)
    {
        unstuckTime = time;
    }
}
