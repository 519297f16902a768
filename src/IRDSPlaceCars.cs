/*
 * Sets up a race when the scene loads. Awake copies the settings left by the previous scene's
 * IRDSLevelLoadVariables into a new "CurrentLevelSettings" object, builds the driver name list and
 * a pool of car prefabs from Resources, then caps how many cars to place. It instantiates one car
 * per spawn point below CarPositions. One randomly chosen slot gets the selected car, configured
 * for the player. The other slots get AI cars whose skills loadAI draws from a difficulty tier.
 * Every car also gets a "Depth" child from createDepthPointForCamera and has its paint colour
 * written into materials whose shader name matches one in carShader.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class IRDSPlaceCars : MonoBehaviour
{
    /// <summary>
    /// Spawn points come from this transform's hierarchy. GetComponentsInChildren also returns this
    /// transform itself at index 0, so spawn slot i uses element i + 1.
    /// </summary>
    public Transform CarPositions;
    /// <summary>
    /// Owned by the GameObject created in Awake; every later read in this class (including loadAI)
    /// goes through this copy, and loadAI may rewrite its tier limits.
    /// </summary>
    private IRDSLevelLoadVariables LoadVariables;     //variable del tipo LoadVariables donde guardaremos las variables del objeto LoadVariables en nuestra escena

    private GameObject CurrentLevelSettingsGO;

    /// <summary>
    /// Filled from driversNames, possibly replaced by the saved list in writeCurrentDriverIndex. AI
    /// slots take names from it in order through lastDriverNameAssigned.
    /// </summary>
    private List<string> driverNames = new List<string>();
    void Awake()
    {
        IRDSWPManager wpManager = GetComponent<IRDSWPManager>();  //Buscamos el componente en nuestro gameobject

        // Awake requires an IRDSLevelLoadVariables to already exist in the scene, since every copy
        // below reads from it.
        IRDSLevelLoadVariables loadVariables = (IRDSLevelLoadVariables)FindObjectOfType(typeof(IRDSLevelLoadVariables)); //encontramos lo que contiene el LoadVariables de la escena anterior

        CurrentLevelSettingsGO = new GameObject();
        CurrentLevelSettingsGO.AddComponent<IRDSLevelLoadVariables>();
        CurrentLevelSettingsGO.name = "CurrentLevelSettings";

        LoadVariables = CurrentLevelSettingsGO.GetComponent<IRDSLevelLoadVariables>();

        // Array fields such as driversNames, carsFolders and carAiColors are assigned by
        // reference, so the new object shares those arrays with the old one rather than holding
        // copies.
        LoadVariables.carAiColors = loadVariables.carAiColors;                          //Y los guardamos en la nueva en caso de necesitarlas
        LoadVariables.controlDigital = loadVariables.controlDigital;
        LoadVariables.laps = loadVariables.laps;
        LoadVariables.levelOfAICarsMax = loadVariables.levelOfAICarsMax;
        LoadVariables.levelOfAICarsMin = loadVariables.levelOfAICarsMin;
        LoadVariables.numberOfAiCars = loadVariables.numberOfAiCars;
        LoadVariables.preferredCameraView = loadVariables.preferredCameraView;
        LoadVariables.selectedCar = loadVariables.selectedCar;
        LoadVariables.selectedCarColor = loadVariables.selectedCarColor;
        LoadVariables.trackToRace = loadVariables.trackToRace;
        LoadVariables.AIcarDemo = loadVariables.AIcarDemo;
        LoadVariables.carShader = loadVariables.carShader;
        LoadVariables.playerName = loadVariables.playerName;
        LoadVariables.driversNames = loadVariables.driversNames;
        LoadVariables.driverSettings = loadVariables.driverSettings;
        LoadVariables.randomAIDrivers = loadVariables.randomAIDrivers;
        LoadVariables.carsFolders = loadVariables.carsFolders;
        LoadVariables.assignCarsToAIDrivers = loadVariables.assignCarsToAIDrivers;
        LoadVariables.carsDrivers = loadVariables.carsDrivers;

        LoadVariables.respwanActive = loadVariables.respwanActive;
        LoadVariables.respawnTime = loadVariables.respawnTime;
        LoadVariables.unstuckTime = loadVariables.unstuckTime;
        LoadVariables.respawnAtWP = loadVariables.respawnAtWP;
        LoadVariables.automaticGearShifting = loadVariables.automaticGearShifting;
        LoadVariables.controlAsigments = loadVariables.controlAsigments;
        LoadVariables.shaderColorPropertyName = loadVariables.shaderColorPropertyName;
        LoadVariables.initialPreviewOnRace = loadVariables.initialPreviewOnRace;
        IRDSCarCamera.SetInitialView(LoadVariables.initialPreviewOnRace);            //initial Preview on race
        LoadVariables.threeWideStyle = loadVariables.threeWideStyle;
        LoadVariables.automaticClutch = loadVariables.automaticClutch;
        LoadVariables.startEngineOnStart = loadVariables.startEngineOnStart;
        LoadVariables.fuelComsumptionMultiplier = loadVariables.fuelComsumptionMultiplier;
        LoadVariables.pitsAutoPilot = loadVariables.pitsAutoPilot;
        LoadVariables.disableDamage = loadVariables.disableDamage;

        // The names go into a List so writeCurrentDriverIndex can store it in, or replace it from,
        // the drivers file.
        for (int i = 0; i < LoadVariables.driversNames.Length; i++)
        {
            driverNames.Add(LoadVariables.driversNames[i]);
        }
        // With save false, if IRDSDrivers.DAT exists its stored list replaces the names just
        // copied; otherwise the current list is written to that file.
        writeCurrentDriverIndex(false);

        // Requires an IRDSStatistics in the scene; it receives the lap count for the race.
        IRDSStatistics statistic = FindObjectOfType(typeof(IRDSStatistics)) as IRDSStatistics;
        statistic.laps = LoadVariables.laps;

        // Default pool: every GameObject under Resources/Cars, with the player's car looked up by
        // name as Cars/<selectedCar>.
        Object[] sCarPrefabs = Resources.LoadAll("Cars", typeof(GameObject)); //Cargamos los prefabs de los coches
        Object sCarPrefab = Resources.Load("Cars/" + LoadVariables.selectedCar);

        // When carsFolders is non-empty the Cars pool is discarded and replaced by the
        // concatenation of each folder's prefabs. The player's car becomes the match in the last
        // folder that contains selectedCar; for folders A and B that both contain it, B's prefab
        // wins. If no folder contains it, the lookup from Cars is kept.
        if (LoadVariables.carsFolders.Length > 0)
        {
            System.Array.Resize<Object>(ref sCarPrefabs, 0);
            foreach (string carsFolder in LoadVariables.carsFolders)
            {
                Object[] carsPrefabsAux = Resources.LoadAll(carsFolder, typeof(GameObject));//Cargamos los prefabs de los coches
                Object carPrefabAux = Resources.Load(carsFolder + "/" + LoadVariables.selectedCar);
                // Appends this folder's prefabs: the array grows by their count and they are
                // copied in starting at the old length.
                int auxLength = sCarPrefabs.Length;
                System.Array.Resize<Object>(ref sCarPrefabs, sCarPrefabs.Length + carsPrefabsAux.Length);
                System.Array.Copy(carsPrefabsAux, 0, sCarPrefabs, auxLength, carsPrefabsAux.Length);
                if (carPrefabAux)
                {
                    sCarPrefab = carPrefabAux;
                }
            }
        }

        // Returns every descendant, not only direct children, with CarPositions itself first. That
        // is why the usable spawn count below is Length - 1.
        Transform[] objsOfTypeTransform = CarPositions.GetComponentsInChildren<Transform>(); //cogemos todos los hijos en el transform del objeto "CarPositions" y los guardamos en un array de transforms

        int lastDriverNameAssigned = 0;


#region CarSpawnner
        //uhm..If there is AIs, we reduce the amount of cars with the real amount of cars with AIs.
        //also, there may be a condition for drivers names length.
        int maxAllowedCarsAI = 100;

        // lastIndex starts at 0, or at FirstCarIndexSpawn when a spawn range is used, and
        // increases once per placed slot; each car's MAX_INDEX_OF_SKILL receives it.
        int lastIndex = 0;

        // maxAllowedCarsAI counts all cars including the player and is lowered step by step:
        // carsDrivers + 1, the spawn range, spawn points, names + 1. Example: 10 spawn points
        // (Length 11), 5 names, 8 AI requested, not demo, no range: cap = min(100, 10, 6) = 6, so
        // numberOfAiCars drops to 5, giving 6 cars, one of them the player.
        if (LoadVariables.assignCarsToAIDrivers && maxAllowedCarsAI > LoadVariables.carsDrivers.Length)
        {
            maxAllowedCarsAI = LoadVariables.carsDrivers.Length + 1; // +1 to include player into the equation.
        }

        // The range holds MaxCarSpawnRange - FirstCarIndexSpawn + 1 cars; first 2 and max 7 allow
        // 6.
        if (wpManager.UseSpawnRange)
        {
            lastIndex = wpManager.FirstCarIndexSpawn;
            if (maxAllowedCarsAI > wpManager.MaxCarSpawnRange - lastIndex + 1)
            {
                maxAllowedCarsAI = wpManager.MaxCarSpawnRange - lastIndex + 1;
            }
        }

        if (maxAllowedCarsAI > objsOfTypeTransform.Length - 1)
        {
            maxAllowedCarsAI = objsOfTypeTransform.Length - 1;
        }

        if (maxAllowedCarsAI > driverNames.Count + 1)
        {
            maxAllowedCarsAI = driverNames.Count + 1; // +1 to include player into the equation.
        }

        // In demo mode no slot is reserved for a human, so the AI count may reach the full cap.
        // Otherwise one slot is kept for the player.
        if (LoadVariables.numberOfAiCars > maxAllowedCarsAI)
        {
            if (LoadVariables.AIcarDemo)
            {
                LoadVariables.numberOfAiCars = maxAllowedCarsAI;
            }
            else
            {
                LoadVariables.numberOfAiCars = maxAllowedCarsAI - 1; //-1 because one AI would be the player.
            }
        }

        // Shrinks the total to the requested AI cars plus one slot for the selected car. In demo
        // mode after the cap above, numberOfAiCars equals the cap, so the total stays at the cap.
        if (LoadVariables.numberOfAiCars + 1 < maxAllowedCarsAI)
        {
            maxAllowedCarsAI = LoadVariables.numberOfAiCars + 1;
        }
        // Integer Random.Range excludes its upper bound, so playerIndex is one of the slots 0 to
        // maxAllowedCarsAI - 1. A slot is chosen even in demo mode.
        int playerIndex = Random.Range(0, maxAllowedCarsAI);


        //placecars
        for (int i = 0; i < maxAllowedCarsAI; i++)
        {

            //driverName
            if (lastDriverNameAssigned >= driverNames.Count)//For added insurance
            {
                // Clamps the index to the last name so the list lookups below stay inside the
                // list.
                lastDriverNameAssigned = driverNames.Count - 1;
            }
#endregion

            if (i == playerIndex) //if the AI is the player!!
            {
                // The player's slot always uses sCarPrefab, the selected car, whatever
                // assignCarsToAIDrivers says.
                GameObject carPrefab = Instantiate(sCarPrefab, objsOfTypeTransform[i + 1].position, objsOfTypeTransform[i + 1].rotation) as GameObject;

                IRDSCarControllerAI aidriver = carPrefab.GetComponent<IRDSCarControllerAI>();
                var navAi = carPrefab.GetComponent<IRDSNavigateTWaypoints>();
                navAi.enabled = true;
                var playerinput = carPrefab.GetComponent<IRDSCarControllInput>();
                var playercontrolcar = carPrefab.GetComponent<IRDSPlayerControls>();
                playerinput.playerCar = true;

                // Receives the current lastIndex, the same spawn-ordered counter that the AI cars
                // get.
                aidriver.MAX_INDEX_OF_SKILL = lastIndex;
                aidriver.enabled = true;

                //we activate inputs according to the Variable in the previous scene
                if (LoadVariables.controlDigital)
                {
                    playerinput.controlAI = true;
                }
                else
                {
                    playerinput.controlAI = false;
                }

                aidriver.playerName = LoadVariables.playerName; //playerName

                aidriver.SetRespawnTimer(LoadVariables.respawnTime); //Respawn Time

                aidriver.SetUnstuckTime(LoadVariables.unstuckTime); //Unstuck Time

                aidriver.pitsAutopilot = LoadVariables.pitsAutoPilot; //PitsAutopilot

                // Assumes the prefab carries IRDSCarDamage, IRDSCarControllInput,
                // IRDSCarControllerAI and IRDSNavigateTWaypoints; IRDSPlayerControls is the only
                // component checked for null.
                carPrefab.GetComponent<IRDSCarDamage>().disableDamage = LoadVariables.disableDamage;

                playerinput.GetDrivetrain().automaticTransmission = LoadVariables.automaticGearShifting; //Gear Shifting

                playerinput.GetDrivetrain().automaticClucth = LoadVariables.automaticClutch; //Clutch 

                playerinput.startEngine = LoadVariables.startEngineOnStart; //Start Engine

                playerinput.GetDrivetrain().fuelConsumptionMultiplier = LoadVariables.fuelComsumptionMultiplier;  //Fuel Multiplier

                // Axis and key bindings from controlAsigments are copied only when the prefab has
                // an IRDSPlayerControls component.
                if (playercontrolcar != null)
                {
                    playercontrolcar.steeringAxis = LoadVariables.controlAsigments.steeringAxis;
                    playercontrolcar.throttleAxis = LoadVariables.controlAsigments.throttleAxis;
                    playercontrolcar.brakeAxis = LoadVariables.controlAsigments.brakeAxis;
                    playercontrolcar.shiftUpButton = LoadVariables.controlAsigments.shiftUpButton;
                    playercontrolcar.shiftDownButton = LoadVariables.controlAsigments.shiftDownButton;
                    playercontrolcar.handbrakeButton = LoadVariables.controlAsigments.handbrakeButton;
                    playercontrolcar.clutchAxis = LoadVariables.controlAsigments.clutchAxis;
                    playercontrolcar.startEngineButton = LoadVariables.controlAsigments.startEngineButton;

                    playercontrolcar.throttleKey = LoadVariables.controlAsigments.throttleKey;
                    playercontrolcar.altThrottleKey = LoadVariables.controlAsigments.altThrottleKey;
                    playercontrolcar.brakesKey = LoadVariables.controlAsigments.brakesKey;
                    playercontrolcar.leftKey = LoadVariables.controlAsigments.leftKey;
                    playercontrolcar.rightKey = LoadVariables.controlAsigments.rightKey;
                    playercontrolcar.handbrakeKey = LoadVariables.controlAsigments.handbrakeKey;
                    playercontrolcar.shiftUpKey = LoadVariables.controlAsigments.shiftUpKey;
                    playercontrolcar.shiftDownKey = LoadVariables.controlAsigments.shiftDownKey;
                    playercontrolcar.clutchKey = LoadVariables.controlAsigments.clutchKey;
                    playercontrolcar.startEngineKey = LoadVariables.controlAsigments.startEngineKey;
                }

                if (LoadVariables.respawnAtWP)
                {
                    aidriver.respawnAtWP = true;
                }
                else
                {
                    aidriver.respawnAtWP = false;
                }

                if (LoadVariables.respwanActive)
                {
                    aidriver.respawn = true;
                }
                else
                {
                    aidriver.respawn = false;
                }

                // In demo mode the selected car is handed to AI: loadAI gives it a name and skill
                // values and playerCar is cleared. lastDriverNameAssigned is not advanced in this
                // branch.
                if (LoadVariables.AIcarDemo)
                {
                    loadAI(ref aidriver, driverNames[lastDriverNameAssigned]);//Asignamos un nombre
                    playerinput.playerCar = false;
                }

                createDepthPointForCamera(carPrefab.transform);//Build Depth Point. 

                // Renderer.materials returns this renderer's own material instances, so
                // recolouring affects only this car. A material is recoloured when its shader name
                // equals one in carShader. Each property in shaderColorPropertyName gets
                // selectedCarColor[0], or "_Color" is used when that list is empty.
                MeshRenderer[] meshes = carPrefab.GetComponentsInChildren<MeshRenderer>();
                foreach (MeshRenderer meshRenderer in meshes)
                {
                    foreach (Material meshMaterial in meshRenderer.materials)
                    {
                        foreach (Shader validShader in LoadVariables.carShader)
                        {
                            if (LoadVariables.shaderColorPropertyName.Length > 0)
                            {
                                foreach (string colorPropertyName in LoadVariables.shaderColorPropertyName)
                                {
                                    if (meshMaterial.shader.name == validShader.name)
                                    {
                                        meshMaterial.SetColor(colorPropertyName, LoadVariables.selectedCarColor[0]);   //Car Color. 
                                    }
                                }
                            }
                            else if (meshMaterial.shader.name == validShader.name)
                            {
                                meshMaterial.SetColor("_Color", LoadVariables.selectedCarColor[0]);   //Car Color. 
                            }
                        }
                    }
                }

            }
            else
            {
                // The random pick is used only when cars are not assigned to named drivers.
                int randomCarPrefabIndex = Random.Range(0, sCarPrefabs.Length);
                GameObject carPrefab;
                if (LoadVariables.assignCarsToAIDrivers)
                {
                    // lastDriverNameAssigned indexes carsDrivers as well. GetCar finds that
                    // driver's car by prefab name in the pool, falling back to the first prefab.
                    carPrefab = Instantiate(GetCar(LoadVariables.carsDrivers[lastDriverNameAssigned].car, sCarPrefabs), objsOfTypeTransform[i + 1].position, objsOfTypeTransform[i + 1].rotation) as GameObject;
                }
                else
                {
                    carPrefab = Instantiate(sCarPrefabs[randomCarPrefabIndex], objsOfTypeTransform[i + 1].position, objsOfTypeTransform[i + 1].rotation) as GameObject;
                }

                IRDSCarControllerAI aiDriver = carPrefab.GetComponent<IRDSCarControllerAI>();
                var playerInput = carPrefab.GetComponent<IRDSCarControllInput>();
                var navAi = carPrefab.GetComponent<IRDSNavigateTWaypoints>();
                navAi.enabled = true;
                playerInput.playerCar = false;
                carPrefab.GetComponent<IRDSCarDamage>().disableDamage = LoadVariables.disableDamage;

                aiDriver.enabled = true;
                aiDriver.MAX_INDEX_OF_SKILL = lastIndex;
                aiDriver.threeWideStyle = LoadVariables.threeWideStyle; //ThreeWideStyle
                // AI cars never use the pits autopilot and always have controlAI off, regardless
                // of the loaded settings.
                aiDriver.pitsAutopilot = false; //PitsAutopilot
                playerInput.controlAI = false;
                carPrefab.GetComponent<IRDSCarControllInput>().GetDrivetrain().fuelConsumptionMultiplier = LoadVariables.fuelComsumptionMultiplier;  //Fuel Multiplier

                //TimeRespawn    
                aiDriver.SetRespawnTimer(LoadVariables.respawnTime);
                aiDriver.SetUnstuckTime(LoadVariables.unstuckTime);

                if (LoadVariables.respawnAtWP)
                {
                    aiDriver.respawnAtWP = true;
                }
                else
                {
                    aiDriver.respawnAtWP = false;
                }

                if (LoadVariables.respwanActive)
                {
                    aiDriver.respawn = true;
                }
                else
                {
                    aiDriver.respawn = false;
                }

                MeshRenderer[] meshes = carPrefab.GetComponentsInChildren<MeshRenderer>();

                // With assigned cars the name comes from the carsDrivers entry, otherwise from
                // driverNames. loadAI also picks the skill tier.
                if (LoadVariables.assignCarsToAIDrivers)
                {
                    loadAI(ref aiDriver, LoadVariables.carsDrivers[lastDriverNameAssigned].driverName);
                }
                else
                {
                    loadAI(ref aiDriver, driverNames[lastDriverNameAssigned]);
                }

                createDepthPointForCamera(carPrefab.transform);

                // The shader matching is the same as for the player's car. The colour comes from
                // the same index as the name: carsDrivers[...].carColor when cars are assigned,
                // otherwise carAiColors.
                foreach (MeshRenderer meshRenderer in meshes)
                {
                    foreach (Material meshMaterial in meshRenderer.materials)
                    {
                        foreach (Shader validShader in LoadVariables.carShader)
                        {
                            if (meshMaterial.shader.name == validShader.name)
                            {
                                if (LoadVariables.shaderColorPropertyName.Length > 0)
                                {
                                    foreach (string colorPropertyName in LoadVariables.shaderColorPropertyName)
                                    {
                                        if (LoadVariables.assignCarsToAIDrivers)
                                        {
                                            meshMaterial.SetColor(colorPropertyName, LoadVariables.carsDrivers[lastDriverNameAssigned].carColor);   //Car Color
                                        }
                                        else
                                        {
                                            meshMaterial.SetColor(colorPropertyName, LoadVariables.carAiColors[lastDriverNameAssigned]);//AI Color
                                        }
                                    }
                                }
                                else if (LoadVariables.assignCarsToAIDrivers)
                                {
                                    meshMaterial.SetColor("_Color", LoadVariables.carsDrivers[lastDriverNameAssigned].carColor);   //Car Color
                                }
                                else
                                {
                                    meshMaterial.SetColor("_Color", LoadVariables.carAiColors[lastDriverNameAssigned]);//AI Color
                                }
                            }
                        }
                    }
                }

                // Advanced only for AI slots, so the player's slot consumes no name, car or colour
                // entry.
                lastDriverNameAssigned = lastDriverNameAssigned + 1;
            }

            // Advanced for every slot, player included, so MAX_INDEX_OF_SKILL follows spawn order.
            lastIndex++;
        }
    }

    /// <summary>
    /// Linear search by object name that returns the first match. When nothing matches it returns
    /// the first element of the pool.
    /// </summary>
    Object GetCar(string carName, Object[] cars)
    {
        for (int i=0; i<cars.Length; i++)
        {
            if (cars[i].name == carName)
            {
                return cars[i];
            }
        }

        if (cars != null)
        {
            return cars[0];
        }

        return null;
    }

    /// <summary>
    /// Adds a child named "Depth" at local offset (0, 2, 25) from the car with zero local rotation,
    /// carrying an IRDSObjectDepthPointFinder.
    /// </summary>
    void createDepthPointForCamera(Transform myTransform)
    {
        GameObject depth = new GameObject();
        depth.transform.parent = myTransform;
        depth.transform.localPosition = new Vector3(0, 2, 25);
        depth.transform.localEulerAngles = Vector3.zero;
        depth.transform.name = "Depth";
        depth.AddComponent<IRDSObjectDepthPointFinder>();
    }


    /// <summary>
    /// Sets the shared static FileStorage.filePath to IRDSDrivers.DAT under Application.dataPath.
    /// It then loads or stores driverNames under the key "IRDSDriversName" and saves in both cases,
    /// so a load also rewrites the file with the list it just read.
    /// </summary>
    void writeCurrentDriverIndex(bool save)
    {
        LoadNSave lns = new LoadNSave();
        lns.HL = new System.Collections.Hashtable();

        FileStorage.filePath = Application.dataPath + "/IRDSDrivers.DAT";

        if (System.IO.File.Exists(FileStorage.filePath) && !save)  //nos comprueba que existe ya un archivo de savegames y cargamos el string en cuestión
        {
            lns = FileStorage.Load(FileStorage.filePath);
            // The stored value must be a List<string>; the cast replaces the whole list built in
            // Awake.
            driverNames = (List<string>)lns.HL["IRDSDriversName"];
        }
        else //si no existe, o queremos guardar un nuevo savegame
        {
            lns.HL.Add("IRDSDriversName", driverNames);  //creamos la nomina y asignamos los datos
        }
        // The indexer sets the key whether or not it already exists, so both branches leave the
        // hashtable holding the current list.
        lns.HL["IRDSDriversName"] = driverNames;         //guardamos en el hash la lista de nombres de los pilotos

        FileStorage.Save(lns);
        // Emptied after saving; lns is local, so nothing else reads it afterwards.
        lns.HL.Clear();
    }

    /// <summary>
    /// Names the driver, clamps the tier limits to driverSettings, picks one tier and draws every
    /// skill parameter from that tier's min/max pair. A min past the last tier resets to 0 rather
    /// than clamping. Example: 3 tiers with min 5 and max 9 become min 0 and max 2, so the tier is
    /// 0, 1 or 2. The limits are written back into LoadVariables, so later calls see the clamped
    /// values.
    /// </summary>
    void loadAI(ref IRDSCarControllerAI AIDriver, string name)
    {
        AIDriver.playerName = name;//Name

        if (LoadVariables.levelOfAICarsMin > LoadVariables.driverSettings.Length - 1)
        {
            LoadVariables.levelOfAICarsMin = 0;
        }

        if (LoadVariables.levelOfAICarsMax > LoadVariables.driverSettings.Length - 1)
        {
            LoadVariables.levelOfAICarsMax = LoadVariables.driverSettings.Length - 1;
        }

        // The integer Random.Range excludes its upper bound, so it is one above levelOfAICarsMax,
        // the highest tier allowed. Min 0 and max 3 give tiers 0 to 3.
        int diff = Random.Range(LoadVariables.levelOfAICarsMin, LoadVariables.levelOfAICarsMax + 1);

        // Each parameter is drawn independently, so two drivers in the same tier get different
        // mixes of values inside that tier's ranges.
        AIDriver.AggressivenessOnBrake = Random.Range(LoadVariables.driverSettings[diff].AggressivenessOnBrakeMin, LoadVariables.driverSettings[diff].AggressivenessOnBrakeMax);

        AIDriver.SpeedSteeringFactor = Random.Range(LoadVariables.driverSettings[diff].speedSteeringFactorMin, LoadVariables.driverSettings[diff].speedSteeringFactorMax);

        AIDriver.LOOKAHEAD_FACTOR = Random.Range(LoadVariables.driverSettings[diff].LOOKAHEAD_FACTORMin, LoadVariables.driverSettings[diff].LOOKAHEAD_FACTORMax);

        AIDriver.CorneringSpeedFactor = Random.Range(LoadVariables.driverSettings[diff].CorneringSpeedFactorMin, LoadVariables.driverSettings[diff].CorneringSpeedFactorMax);

        AIDriver.MaxDriftAngle = Random.Range(LoadVariables.driverSettings[diff].maxDriftAngleMin, LoadVariables.driverSettings[diff].maxDriftAngleMax);

        AIDriver.steeringDriftFactor = Random.Range(LoadVariables.driverSettings[diff].steeringDriftFactorMin, LoadVariables.driverSettings[diff].steeringDriftFactorMax);

        AIDriver.sideAvoidingFactor = Random.Range(LoadVariables.driverSettings[diff].sideAvoidingFactorMin, LoadVariables.driverSettings[diff].sideAvoidingFactorMax);

        AIDriver.collisionSideFactor = Random.Range(LoadVariables.driverSettings[diff].collisionSideFactorMin, LoadVariables.driverSettings[diff].collisionSideFactorMax);

        AIDriver.OvertakeFactor = Random.Range(LoadVariables.driverSettings[diff].overtakeFactorMin, LoadVariables.driverSettings[diff].overtakeFactorMax);

        AIDriver.HumanError = Random.Range(LoadVariables.driverSettings[diff].humanErrorMin, LoadVariables.driverSettings[diff].humanErrorMax);

        AIDriver.OVERTAKE_SPEED_DIFERENCE = Random.Range(LoadVariables.driverSettings[diff].overtakeSpeedDiferenceMin, LoadVariables.driverSettings[diff].overtakeSpeedDiferenceMax);

        AIDriver.OVERTAKE_OFFSET_INCREMENT_MAX = Random.Range(LoadVariables.driverSettings[diff].overtakeOffsetIncrementMaxMin, LoadVariables.driverSettings[diff].overtakeOffsetIncrementMaxMax);

        AIDriver.OVERTAKE_OFFSET_INCREMENT_MIN = Random.Range(LoadVariables.driverSettings[diff].overtakeOffsetIncrementMinMin, LoadVariables.driverSettings[diff].overtakeOffsetIncrementMinMax);

        AIDriver.shiftFactor = Random.Range(LoadVariables.driverSettings[diff].shifFactorMin, LoadVariables.driverSettings[diff].shifFactorMax);

        AIDriver.tyreChangePorcenage = Random.Range(LoadVariables.driverSettings[diff].tyrechangePorcentageMin, LoadVariables.driverSettings[diff].tyrechangePorcentageMax);

        AIDriver.fuelloadPorcentage = Random.Range(LoadVariables.driverSettings[diff].fuelloadPorcentageMin, LoadVariables.driverSettings[diff].fuelloadPorcentageMax);

        AIDriver.FullAccelMaring = Random.Range(LoadVariables.driverSettings[diff].FullAccelMaringMin, LoadVariables.driverSettings[diff].FullAccelMaringMax);

        AIDriver.frontCollDist = Random.Range(LoadVariables.driverSettings[diff].frontCollDistMin, LoadVariables.driverSettings[diff].frontCollDistMax);

        AIDriver.backCollDist = Random.Range(LoadVariables.driverSettings[diff].backCollDistMin, LoadVariables.driverSettings[diff].backCollDistMax);

        AIDriver.sideMargin = Random.Range(LoadVariables.driverSettings[diff].sideMarginMin, LoadVariables.driverSettings[diff].sideMarginMax);

        AIDriver.heightMargin = Random.Range(LoadVariables.driverSettings[diff].heightMarginMin, LoadVariables.driverSettings[diff].heightMarginMax);

        AIDriver.LENGTH_MARGIN = Random.Range(LoadVariables.driverSettings[diff].LENGTH_MARGINMin, LoadVariables.driverSettings[diff].LENGTH_MARGINMax);

        AIDriver.SIDE_MARGIN = Random.Range(LoadVariables.driverSettings[diff].SIDE_MARGINMin, LoadVariables.driverSettings[diff].SIDE_MARGINMax);

        AIDriver.driftingThrotleFactor = Random.Range(LoadVariables .driverSettings[diff].driftingThrotleFactorMin, LoadVariables.driverSettings[diff].driftingThrotleFactorMax);
        AIDriver.backToLineIncrement = Random.Range(LoadVariables.driverSettings[diff].backToLineIncrementMin, LoadVariables.driverSettings[diff].backToLineIncrementMax);
    }
}
