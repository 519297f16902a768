/*
 * Carries the menu's race settings into the race scene as public fields on a MonoBehaviour. The
 * tests expect the "CurrentLevelSettings" object to share this object's driversNames array and lap
 * count, while its skill levels come back clamped to driverSettings.
 */
using UnityEngine;

/// <summary>
/// The race settings chosen in the menu scene and carried into the race, where IRDSPlaceCars
/// copies them onto the "CurrentLevelSettings" object.
/// </summary>
public class IRDSLevelLoadVariables : MonoBehaviour
{
    public Color[] carAiColors = new Color[0];
    public bool controlDigital = false;
    public int laps = 0;
    /// <summary>
    /// These are tier indices into driverSettings. With three tiers, a max of 9 is expected to
    /// become 2, and a min of 9 with a max of 0 becomes 0 and 0.
    /// </summary>
    public int levelOfAICarsMax = 0;
    public int levelOfAICarsMin = 0;
    /// <summary>
    /// This is the number of opponents asked for. The grid ends up smaller when the slots, driver
    /// names, car/driver pairs or spawn range run out first.
    /// </summary>
    public int numberOfAiCars = 0;
    public int preferredCameraView = 0;
    public string selectedCar = "";
    public Color[] selectedCarColor = new Color[0];
    public string trackToRace = "";
    public bool AIcarDemo = false;
    public Shader[] carShader = new Shader[0];
    public string playerName = "";
    public string[] driversNames = new string[0];
    public IRDSDriverSettings[] driverSettings = new IRDSDriverSettings[0];
    public bool randomAIDrivers = false;
    public string[] carsFolders = new string[0];
    public bool assignCarsToAIDrivers = false;
    /// <summary>
    /// These pairs are used only when assignCarsToAIDrivers is set.
    /// </summary>
    public IRDSCarDriver[] carsDrivers = new IRDSCarDriver[0];

    public bool respwanActive = false;
    public float respawnTime = 0f;
    public float unstuckTime = 0f;
    public bool respawnAtWP = false;
    public bool automaticGearShifting = false;
    public IRDSControlAsigments controlAsigments = new IRDSControlAsigments();
    /// <summary>
    /// When this is empty, the tests expect the paint under "_Color". Otherwise each listed
    /// property is expected to be set, and only on materials that use the car shader.
    /// </summary>
    public string[] shaderColorPropertyName = new string[0];
    public bool initialPreviewOnRace = false;
    public bool threeWideStyle = false;
    public bool automaticClutch = false;
    public bool startEngineOnStart = false;
    public float fuelComsumptionMultiplier = 1f;
    public bool pitsAutoPilot = false;
    public bool disableDamage = false;
}
