using System.Reflection;
using UnityEngine;

/// <summary>
/// The engine's part of a race: the menu scene's settings, the car prefabs under "Cars/" and the
/// race scene that IRDSPlaceCars starts in.
/// </summary>
public static class RaceScene
{
    public static Shader carShader = Shader.Find("IRDS/CarPaint");

    /// <summary>
    /// The settings that the menu scene leaves for the race.
    /// </summary>
    public static IRDSLevelLoadVariables Menu()
    {
        IRDSLevelLoadVariables settings = new GameObject().AddComponent<IRDSLevelLoadVariables>();
        settings.name = "LoadVariables";
        settings.playerName = "Player";
        settings.selectedCar = "Red";
        settings.selectedCarColor = new Color[] { new Color(1, 1, 1) };
        settings.driversNames = new string[] { "Ana", "Ben", "Carla", "Dario", "Eva" };
        settings.carAiColors = new Color[] { new Color(1, 0, 0), new Color(0, 1, 0), new Color(0, 0, 1), new Color(1, 1, 0), new Color(0, 1, 1) };
        settings.driverSettings = new IRDSDriverSettings[] { Tier(0.2f, 0.5f), Tier(0.6f, 0.9f) };
        settings.levelOfAICarsMax = 1;
        settings.carShader = new Shader[] { carShader };
        settings.numberOfAiCars = 4;
        settings.laps = 3;
        return settings;
    }

    /// <summary>
    /// A skill tier whose factors all lie between min and max.
    /// </summary>
    public static IRDSDriverSettings Tier(float min, float max)
    {
        IRDSDriverSettings tier = new IRDSDriverSettings();
        foreach (FieldInfo field in typeof(IRDSDriverSettings).GetFields())
        {
            field.SetValue(tier, field.Name.EndsWith("Min") ? min : max);
        }
        return tier;
    }

    /// <summary>
    /// A car prefab at path, such as "Cars/Red", with a body of car paint and glass.
    /// </summary>
    public static GameObject Car(string path)
    {
        GameObject car = new GameObject();
        car.AddComponent<IRDSCarControllerAI>().enabled = false;
        car.AddComponent<IRDSCarControllInput>();
        car.AddComponent<IRDSDrivetrain>();
        car.AddComponent<IRDSNavigateTWaypoints>().enabled = false;
        car.AddComponent<IRDSCarDamage>();
        car.AddComponent<IRDSPlayerControls>();
        GameObject body = new GameObject();
        body.name = "Body";
        body.transform.parent = car.transform;
        body.AddComponent<MeshRenderer>().sharedMaterials = new Material[] { new Material(carShader), new Material(Shader.Find("IRDS/Glass")) };
        Resources.Add(path, car);
        return car;
    }

    /// <summary>
    /// The race scene: statistics, a grid of slots and the track with the waypoint manager and
    /// IRDSPlaceCars. The track is left inactive: activating it runs Awake.
    /// </summary>
    public static GameObject Race(int slots)
    {
        new GameObject().AddComponent<IRDSStatistics>();
        GameObject grid = new GameObject();
        grid.name = "Grid";
        for (int i = 0; i < slots; i++)
        {
            GameObject slot = new GameObject();
            slot.name = "Slot " + i;
            slot.transform.parent = grid.transform;
            slot.transform.position = new Vector3(i % 2 * 4, 0, -8 * i);
        }
        GameObject track = new GameObject();
        track.name = "Track";
        track.SetActive(false);
        track.AddComponent<IRDSWPManager>();
        track.AddComponent<IRDSPlaceCars>().CarPositions = grid.transform;
        return track;
    }

    /// <summary>
    /// The placed cars' drivers in grid order.
    /// </summary>
    public static IRDSCarControllerAI[] Cars()
    {
        return System.Array.ConvertAll(Object.FindObjectsOfType(typeof(IRDSCarControllerAI)), car => (IRDSCarControllerAI)car);
    }
}
