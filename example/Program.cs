/*
 * Builds a race from RaceScene's menu settings, three car prefabs and an eight-slot grid, then
 * activates the track so that its Awake places the cars. It then prints each placed car's slot,
 * name, controller, driver, paint colour and skill index, followed by the race's lap count.
 */
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Loads a race as the engine would, with the menu's settings and three car prefabs, and prints
/// the grid that IRDSPlaceCars placed.
/// </summary>
public static class Program
{
    public static void Main()
    {
        // The driver roster file is looked up under dataPath, so here it lives in the working
        // directory.
        Application.dataPath = Directory.GetCurrentDirectory();
        string roster = Application.dataPath + "/IRDSDrivers.DAT";
        Console.WriteLine((File.Exists(roster) ? "Driver roster read from " : "Driver roster stored in ") + roster);

        RaceScene.Menu();
        RaceScene.Car("Cars/Blue");
        RaceScene.Car("Cars/Green");
        RaceScene.Car("Cars/Red");
        // The menu settings and prefabs exist before this call because activating the track runs
        // its components' Awake.
        RaceScene.Race(8).SetActive(true);

        IRDSCarControllerAI[] cars = RaceScene.Cars();
        for (int slot = 0; slot < cars.Length; slot++)
        {
            IRDSCarControllerAI car = cars[slot];
            // The colour comes from the first material of the first MeshRenderer, which
            // RaceScene.Car makes the car-paint material.
            Console.WriteLine("Slot {0}: {1}, {2}, {3}, colour {4}, skill index {5}", slot, car.name,
                car.GetComponent<IRDSCarControllInput>().playerCar ? "player" : "AI", car.playerName,
                car.GetComponentsInChildren<MeshRenderer>()[0].materials[0].GetColor("_Color"), car.MAX_INDEX_OF_SKILL);
        }
        Console.WriteLine("Laps: " + ((IRDSStatistics)UnityEngine.Object.FindObjectOfType(typeof(IRDSStatistics))).laps);
    }
}
