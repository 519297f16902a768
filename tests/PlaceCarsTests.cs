/*
 * Runs whole races along the example's path. The constructor clears the scene and assets, gives
 * each test its own temporary dataPath for the driver roster, and sets up the menu and three car
 * prefabs. Each test then adjusts the menu, and Race builds the grid and track, sets the spawn
 * range and activates the track so that its Awake places the cars. The assertions read the cars
 * back in grid order and check counts, names, colours, skill indices, bindings and the roster
 * file.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Races started as the engine starts them: example/'s scenes, with Awake run on activation.
/// </summary>
public class PlaceCarsTests
{
    private IRDSLevelLoadVariables menu;

    public PlaceCarsTests()
    {
        // The scene list and asset table are static, so without this call objects and prefabs from
        // the previous test would remain.
        UnityEngine.Object.RestartEngine();
        // A new directory starts without IRDSDrivers.DAT, so a roster saved by another test cannot
        // change the opponents' names.
        Application.dataPath = Directory.CreateTempSubdirectory().FullName;
        menu = RaceScene.Menu();
        RaceScene.Car("Cars/Blue");
        RaceScene.Car("Cars/Green");
        RaceScene.Car("Cars/Red");
    }

    /// <summary>
    /// A negative maxSpawn turns the spawn range off. Otherwise the range runs from firstSpawn to
    /// maxSpawn, both included. These values are set before SetActive because activation runs the
    /// Awake that places the cars.
    /// </summary>
    private IRDSCarControllerAI[] Race(int slots = 8, int firstSpawn = 0, int maxSpawn = -1)
    {
        GameObject track = RaceScene.Race(slots);
        IRDSWPManager waypoints = track.GetComponent<IRDSWPManager>();
        waypoints.UseSpawnRange = maxSpawn >= 0;
        waypoints.FirstCarIndexSpawn = firstSpawn;
        waypoints.MaxCarSpawnRange = maxSpawn;
        track.SetActive(true);
        return RaceScene.Cars();
    }

    private static bool IsPlayer(IRDSCarControllerAI car)
    {
        return car.GetComponent<IRDSCarControllInput>().playerCar;
    }

    /// <summary>
    /// The materials getter returns the renderer's own copies of the shared materials, so reading a
    /// colour here never touches the prefab's shared material.
    /// </summary>
    private static Material Paint(Component car)
    {
        return car.GetComponentsInChildren<MeshRenderer>()[0].materials[0];
    }

    private IRDSLevelLoadVariables CurrentLevelSettings()
    {
        // Single throws unless exactly one settings object carries this name.
        return UnityEngine.Object.FindObjectsOfType(typeof(IRDSLevelLoadVariables)).Cast<IRDSLevelLoadVariables>().Single(settings => settings.name == "CurrentLevelSettings");
    }

    [Fact]
    public void NormalRacePlacesTheAskedOpponentsAndOnePlayer()
    {
        IRDSCarControllerAI[] cars = Race();

        // The result is four opponents plus the player: the eight slots and five names do not
        // limit it.
        Assert.Equal(5, cars.Length);
        IRDSCarControllerAI player = Assert.Single(cars, IsPlayer);
        Assert.Equal("Player", player.playerName);
        Assert.Equal(menu.selectedCarColor[0], Paint(player).GetColor("_Color"));
        Assert.Equal(new[] { "Ana", "Ben", "Carla", "Dario" }, cars.Where(car => !IsPlayer(car)).Select(car => car.playerName));
        // Every car is expected to carry exactly one IRDSObjectDepthPointFinder, at this local
        // position.
        Assert.All(cars, car => Assert.Equal(new Vector3(0, 2, 25), car.GetComponentsInChildren<IRDSObjectDepthPointFinder>().Single().transform.localPosition));
        Assert.Equal(3, ((IRDSStatistics)UnityEngine.Object.FindObjectOfType(typeof(IRDSStatistics))).laps);
        // Same checks that the array reference is shared rather than just equal in content.
        Assert.Same(menu.driversNames, CurrentLevelSettings().driversNames);
        Assert.Equal(menu.laps, CurrentLevelSettings().laps);
    }

    [Theory]
    [InlineData(3, 10, 0, -1, 3)]  // the grid slots
    [InlineData(8, 10, 0, -1, 6)]  // five names and the player
    [InlineData(8, 10, 2, -1, 3)]  // two car/driver pairs and the player
    [InlineData(8, 10, 0, 2, 3)]   // spawn range 0 to 2, both included
    [InlineData(8, 2, 0, -1, 3)]   // fewer opponents asked for
    public void TheGridIsCappedBySlotsNamesPairsAndSpawnRange(int slots, int opponents, int pairs, int maxSpawn, int expected)
    {
        // With pairs set to 0, the carsDrivers array is empty, and the switch stays off.
        menu.numberOfAiCars = opponents;
        menu.assignCarsToAIDrivers = pairs > 0;
        menu.carsDrivers = Enumerable.Range(0, pairs).Select(i => new IRDSCarDriver { car = "Red", driverName = "Pair" + i }).ToArray();

        IRDSCarControllerAI[] cars = Race(slots, 0, maxSpawn);

        // The smallest limit wins. For example, 8 slots and 10 opponents asked for but only 5
        // names gives 5 opponents plus the player, which is 6.
        Assert.Equal(expected, cars.Length);
        Assert.Single(cars, IsPlayer);
    }

    [Fact]
    public void DemoRaceHandsEveryCarToTheAI()
    {
        // With 10 asked for and only five names, the five names limit the count.
        menu.AIcarDemo = true;
        menu.numberOfAiCars = 10;

        IRDSCarControllerAI[] cars = Race();

        // The race has six cars and no player, so the player's slot also goes to an AI driver.
        Assert.Equal(6, cars.Length);
        Assert.DoesNotContain(cars, IsPlayer);
        // Six cars drawing from five names means at least one name is used twice.
        Assert.All(cars, car => Assert.Contains(car.playerName, menu.driversNames));
    }

    [Fact]
    public void PairsGiveEachOpponentItsCarNameAndColour()
    {
        Color green = new Color(0, 0.5f, 0);
        Color grey = new Color(0.5f, 0.5f, 0.5f);
        menu.assignCarsToAIDrivers = true;
        menu.carsDrivers = new[]
        {
            new IRDSCarDriver { car = "Green", driverName = "Zed", carColor = green },
            new IRDSCarDriver { car = "NoSuchCar", driverName = "Yan", carColor = grey },
        };

        IRDSCarControllerAI[] opponents = Race().Where(car => !IsPlayer(car)).ToArray();

        // Opponents follow the order of the pairs. The unknown car name falls back to Blue, which
        // is the first "Cars/" path in ordinal order, but that car keeps its pair's name and
        // colour.
        Assert.Equal(new[] { "Green(Clone)", "Blue(Clone)" }, opponents.Select(car => car.name));
        Assert.Equal(new[] { "Zed", "Yan" }, opponents.Select(car => car.playerName));
        Assert.Equal(new[] { green, grey }, opponents.Select(car => Paint(car).GetColor("_Color")));
    }

    [Theory]
    [InlineData("Hauler", "Vans")]  // the last folder that holds the selected car
    [InlineData("Green", "Body")]   // no folder holds it: "Cars"
    public void ExtraFoldersReplaceThePoolOfOpponents(string selectedCar, string playerBody)
    {
        RaceScene.Car("Trucks/Hauler");
        RaceScene.Car("Trucks/Red");
        // Renaming this body marks which of the two Hauler prefabs the player received, since the
        // Trucks one keeps "Body".
        RaceScene.Car("Vans/Hauler").GetComponentsInChildren<MeshRenderer>()[0].name = "Vans";
        RaceScene.Car("Vans/Van");
        menu.carsFolders = new[] { "Trucks", "Vans" };
        menu.selectedCar = selectedCar;

        IRDSCarControllerAI[] cars = Race();

        IRDSCarControllerAI player = cars.Single(IsPlayer);
        Assert.Equal(selectedCar + "(Clone)", player.name);
        Assert.Equal(playerBody, player.GetComponentsInChildren<MeshRenderer>()[0].name);
        // Every opponent is expected to carry one of the extra folders' car names.
        Assert.All(cars.Where(car => !IsPlayer(car)), car => Assert.Contains(car.name, new[] { "Hauler(Clone)", "Red(Clone)", "Van(Clone)" }));
    }

    [Fact]
    public void SpawnRangeSetsSkillIndicesInGridOrder()
    {
        // With a range of 3 to 20 and eight slots, five cars are placed, so the indices stop at 7.
        IRDSCarControllerAI[] cars = Race(8, 3, 20);

        Assert.Equal(new[] { 3, 4, 5, 6, 7 }, cars.Select(car => car.MAX_INDEX_OF_SKILL));
    }

    [Theory]
    [InlineData(new string[0], new[] { "_Color" })]
    [InlineData(new[] { "_BaseColor", "_SpecColor" }, new[] { "_BaseColor", "_SpecColor" })]
    public void OnlyCarShaderMaterialsAreRecoloured(string[] propertyNames, string[] recoloured)
    {
        menu.shaderColorPropertyName = propertyNames;

        IRDSCarControllerAI[] cars = Race();

        foreach (IRDSCarControllerAI car in cars)
        {
            // An opponent's colour has the same index as its name. For example, Ben is at index 1,
            // so his car is expected in (0, 1, 0).
            Color expected = IsPlayer(car) ? menu.selectedCarColor[0] : menu.carAiColors[Array.IndexOf(menu.driversNames, car.playerName)];
            Material[] materials = car.GetComponentsInChildren<MeshRenderer>()[0].materials;
            Assert.All(recoloured, property => Assert.Equal(expected, materials[0].GetColor(property)));
            // The glass material uses a different shader, so it is expected to stay unset.
            Assert.Equal(default(Color), materials[1].GetColor(recoloured[0]));
        }
        GameObject prefab = (GameObject)Resources.Load("Cars/Red");
        // The prefab's shared material must stay unpainted, because the race recolours only the
        // clones' copies.
        Assert.Equal(default(Color), prefab.GetComponentsInChildren<MeshRenderer>()[0].sharedMaterials[0].GetColor(recoloured[0]));
    }

    [Fact]
    public void ThePlayersCarTakesTheMenusDrivingSettingsAndBindings()
    {
        menu.controlDigital = true;
        menu.respwanActive = true;
        menu.respawnAtWP = true;
        menu.respawnTime = 5;
        menu.unstuckTime = 7;
        menu.pitsAutoPilot = true;
        menu.disableDamage = true;
        menu.automaticGearShifting = true;
        menu.automaticClutch = true;
        menu.startEngineOnStart = true;
        menu.fuelComsumptionMultiplier = 2.5f;
        FieldInfo[] bindings = typeof(IRDSControlAsigments).GetFields();
        for (int i = 0; i < bindings.Length; i++)
        {
            // Strings get "binding i" and KeyCodes get i + 1, so every field holds a distinct
            // non-default value and any binding left uncopied fails the comparison.
            bindings[i].SetValue(menu.controlAsigments, bindings[i].FieldType == typeof(string) ? "binding " + i : (object)(KeyCode)(i + 1));
        }

        IRDSCarControllerAI[] cars = Race();

        IRDSCarControllerAI player = cars.Single(IsPlayer);
        IRDSCarControllInput input = player.GetComponent<IRDSCarControllInput>();
        // All of these default to false, so each one being true here has to come from the menu.
        Assert.True(input.controlAI && input.startEngine && player.pitsAutopilot && player.respawn && player.respawnAtWP);
        Assert.Equal((5f, 7f), (player.respawnTimer, player.unstuckTime));
        Assert.True(player.GetComponent<IRDSCarDamage>().disableDamage);
        IRDSDrivetrain drivetrain = input.GetDrivetrain();
        Assert.True(drivetrain.automaticTransmission && drivetrain.automaticClucth);
        Assert.Equal(2.5f, drivetrain.fuelConsumptionMultiplier);
        IRDSPlayerControls controls = player.GetComponent<IRDSPlayerControls>();
        Assert.All(bindings, binding => Assert.Equal(binding.GetValue(menu.controlAsigments), typeof(IRDSPlayerControls).GetField(binding.Name).GetValue(controls)));

        IRDSCarControllerAI opponent = cars.First(car => !IsPlayer(car));
        Assert.False(opponent.pitsAutopilot || opponent.GetComponent<IRDSCarControllInput>().controlAI);
        Assert.False(opponent.GetComponent<IRDSCarControllInput>().GetDrivetrain().automaticTransmission);
        // Cloning copies the components, so setting the player's drivetrain must leave the
        // prefab's drivetrain unchanged.
        Assert.False(((GameObject)Resources.Load("Cars/Red")).GetComponent<IRDSDrivetrain>().automaticTransmission);
    }

    [Theory]
    [InlineData(1, 9, new[] { 1, 2 })]  // the maximum falls to the last tier, and is picked
    [InlineData(9, 0, new[] { 0 })]     // the minimum falls to tier 0
    public void SkillTiersAreClampedAndFactorsLieInOneTier(int minimum, int maximum, int[] tiers)
    {
        menu.driverSettings = new[] { RaceScene.Tier(0.1f, 0.2f), RaceScene.Tier(0.3f, 0.4f), RaceScene.Tier(0.5f, 0.6f) };
        menu.levelOfAICarsMin = minimum;
        menu.levelOfAICarsMax = maximum;
        menu.driversNames = Enumerable.Range(0, 30).Select(i => "Driver " + i).ToArray();
        menu.carAiColors = new Color[30];
        menu.numberOfAiCars = 30;
        // This selects every float except the two timers, which is the 25 driving factors.
        FieldInfo[] factors = typeof(IRDSCarControllerAI).GetFields().Where(field => field.FieldType == typeof(float) && field.Name != "respawnTimer" && field.Name != "unstuckTime").ToArray();

        // With 31 slots, 30 names and 30 asked for, there are 30 opponents, which gives the tier
        // choice many draws.
        IRDSCarControllerAI[] opponents = Race(31).Where(car => !IsPlayer(car)).ToArray();

        Assert.Equal(25, factors.Length);
        // A car's tier is found from AggressivenessOnBrake alone. The ranges 0.1–0.2, 0.3–0.4 and
        // 0.5–0.6 do not overlap, so at most one tier matches.
        Func<IRDSCarControllerAI, int> tierOf = car => Array.FindIndex(menu.driverSettings, tier => tier.AggressivenessOnBrakeMin <= car.AggressivenessOnBrake && car.AggressivenessOnBrake <= tier.AggressivenessOnBrakeMax);
        Assert.Equal(tiers, opponents.Select(tierOf).Distinct().OrderBy(tier => tier));
        // heightMargin bounds stand in for every factor here, because Tier gives each pair in a
        // tier the same min and max.
        Assert.All(opponents, car => Assert.All(factors, factor => Assert.InRange((float)factor.GetValue(car), menu.driverSettings[tierOf(car)].heightMarginMin, menu.driverSettings[tierOf(car)].heightMarginMax)));
        // The stored levels are clamped: (1, 9) becomes (1, 2), and (9, 0) becomes (0, 0).
        Assert.Equal((tiers.Min(), tiers.Max()), (CurrentLevelSettings().levelOfAICarsMin, CurrentLevelSettings().levelOfAICarsMax));
    }

    [Fact]
    public void TheDriverRosterIsKeptBetweenRaces()
    {
        Race();
        Assert.True(File.Exists(Application.dataPath + "/IRDSDrivers.DAT"));

        // This clears the scene and assets but leaves dataPath and the roster file in place.
        UnityEngine.Object.RestartEngine();
        menu = RaceScene.Menu();
        menu.driversNames = new[] { "Vic", "Wes", "Xan", "Yul", "Zoe" };
        // The assets were cleared, so the player's selected car has to be registered again.
        RaceScene.Car("Cars/Red");

        IRDSCarControllerAI[] cars = Race();

        // The first race's names come back even though driversNames has changed, so the saved
        // roster takes precedence over the menu's list.
        Assert.Equal(new[] { "Ana", "Ben", "Carla", "Dario" }, cars.Where(car => !IsPlayer(car)).Select(car => car.playerName));
    }
}
