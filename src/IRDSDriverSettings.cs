/// <summary>
/// One skill tier of the AI drivers: the lowest and highest value of each driving factor.
/// </summary>
[System.Serializable]
public class IRDSDriverSettings
{
    /// <summary>
    /// Fields come in pairs, and RaceScene.Tier sets every field whose name ends in "Min" to its
    /// min argument and every other field to max. A field without that suffix is therefore treated
    /// as a maximum. The tests find a car's tier from this pair alone, so the tiers' ranges for it
    /// must not overlap.
    /// </summary>
    public float AggressivenessOnBrakeMin = 0f;
    public float AggressivenessOnBrakeMax = 0f;
    public float speedSteeringFactorMin = 0f;
    public float speedSteeringFactorMax = 0f;
    public float LOOKAHEAD_FACTORMin = 0f;
    public float LOOKAHEAD_FACTORMax = 0f;
    public float CorneringSpeedFactorMin = 0f;
    public float CorneringSpeedFactorMax = 0f;
    public float maxDriftAngleMin = 0f;
    public float maxDriftAngleMax = 0f;
    public float steeringDriftFactorMin = 0f;
    public float steeringDriftFactorMax = 0f;
    public float sideAvoidingFactorMin = 0f;
    public float sideAvoidingFactorMax = 0f;
    public float collisionSideFactorMin = 0f;
    public float collisionSideFactorMax = 0f;
    public float overtakeFactorMin = 0f;
    public float overtakeFactorMax = 0f;
    public float humanErrorMin = 0f;
    public float humanErrorMax = 0f;
    public float overtakeSpeedDiferenceMin = 0f;
    public float overtakeSpeedDiferenceMax = 0f;
    /// <summary>
    /// Only the final suffix counts: with Tier(0.2f, 0.5f), overtakeOffsetIncrementMaxMin gets 0.2
    /// and overtakeOffsetIncrementMinMax gets 0.5.
    /// </summary>
    public float overtakeOffsetIncrementMaxMin = 0f;
    public float overtakeOffsetIncrementMaxMax = 0f;
    public float overtakeOffsetIncrementMinMin = 0f;
    public float overtakeOffsetIncrementMinMax = 0f;
    public float shifFactorMin = 0f;
    public float shifFactorMax = 0f;
    public float tyrechangePorcentageMin = 0f;
    public float tyrechangePorcentageMax = 0f;
    public float fuelloadPorcentageMin = 0f;
    public float fuelloadPorcentageMax = 0f;
    public float FullAccelMaringMin = 0f;
    public float FullAccelMaringMax = 0f;
    public float frontCollDistMin = 0f;
    public float frontCollDistMax = 0f;
    public float backCollDistMin = 0f;
    public float backCollDistMax = 0f;
    /// <summary>
    /// The tests check every driving factor of a car against this pair, which works only because
    /// Tier gives all Min fields one value and all Max fields another.
    /// </summary>
    public float sideMarginMin = 0f;
    public float sideMarginMax = 0f;
    public float heightMarginMin = 0f;
    public float heightMarginMax = 0f;
    public float LENGTH_MARGINMin = 0f;
    public float LENGTH_MARGINMax = 0f;
    public float SIDE_MARGINMin = 0f;
    public float SIDE_MARGINMax = 0f;
    public float driftingThrotleFactorMin = 0f;
    public float driftingThrotleFactorMax = 0f;
    public float backToLineIncrementMin = 0f;
    public float backToLineIncrementMax = 0f;
}
