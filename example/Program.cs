// The engine's part, on the stand-ins: builds "level1" from the game's own scripts (scenes and
// prefabs are not written, so blank placeholders are built here) and plays it as a player would.
// Every value printed is read off the game's objects.
using EVP;
using StandIn;
using UnityEngine;

public static class Program
{
    static GameObject Obj(string name, string tag = "Untagged", GameObject parent = null)
    {
        var g = new GameObject(name) { tag = tag };
        if (parent != null)
        {
            g.transform.parent = parent.transform;
        }
        return g;
    }

    static GameObject Prefab(string name)
    {
        // The tag is the prefab's name, so an instance can be looked up with FindWithTag and that
        // same name.
        GameObject prefab = Obj(name, name);
        Host.RegisterPrefab(prefab);
        return prefab;
    }

    static void Press(GameObject control, bool down)
    {
        // The frame after the message lets whatever the press changed reach the values read next.
        control.SendMessage("OnPress", down);
        Host.Frame();
    }

    static void Say(string what) => System.Console.WriteLine(what);

    public static void Main()
    {
        // The prefabs the level loads.
        Prefab("InternetChecker");
        GameObject settingsPanel = Prefab("UIsettingsCar");
        Obj("ButtonMenu", parent: settingsPanel).AddComponent<CarPitsLowBtn>();
        Obj("ButtonContinue", parent: settingsPanel).AddComponent<CarPitsLowBtn>();
        GameObject car = Prefab("Car");
        // Replaces the "Car" tag that Prefab gave, since the spawned car is looked up by MainCar.
        car.tag = "MainCar";
        car.AddComponent<Rigidbody>().mass = 1200f;
        car.AddComponent<VehicleController>();
        car.AddComponent<VehicleMobileInput>();
        // The collider sits two levels down and is tagged Car. The finish, the checkpoints and the
        // triggers react to that tag, and the collider is found by it further down.
        Obj("Collider", "Car", Obj("Body", parent: car)).AddComponent<Collider>();
        GameObject dash = Obj("DashBoard", "DashBoard", car);
        // Starts off. activateScript turns it on two seconds after the start, and it is still off
        // at 1.9 s.
        dash.AddComponent<DashBoard>().enabled = false;
        dash.AddComponent<activateScript>().db = dash.GetComponent<DashBoard>();
        Obj("CarCam", "CarCam", car).AddComponent<Camera>();
        Obj("Exhaust", "Smoke", car);

        // The player's saved setting: steering arrows rather than tilt.
        PlayerPrefs.SetInt("ACC", 1);
        Application.LoadLevel("level1");
        // A level load takes effect only after a frame, so the name is read after it.
        Host.Frame();
        Say("Loaded " + Application.loadedLevelName);

        GameManag gm = Obj("GameManager", "GameManager").AddComponent<GameManag>();
        gm.carPrefab = car.transform;
        gm.carPosition = new Vector3(0f, 1f, 0f);
        // CameraDista copies this into the main camera's far clip plane, which is printed as 300.
        gm.CameraViewDistance = 300;
        Obj("TempCamera", "TempCamera");
        GameObject mainCamera = Obj("Main Camera", "MainCamera");
        mainCamera.AddComponent<Camera>();
        mainCamera.AddComponent<VehicleCameraController>();
        mainCamera.AddComponent<CameraDista>();
        Collider[] checkpoints = new Collider[2];
        for (int i = 0; i < checkpoints.Length; i++)
        {
            GameObject check = Obj("Checkpoint" + (i + 1), "checkCheckpoint");
            checkpoints[i] = check.AddComponent<Collider>();
            check.AddComponent<checkCollider>().UIcheck = Prefab("UIcheck").transform;
        }
        GameObject finishLine = Obj("Finish");
        Collider finish = finishLine.AddComponent<Collider>();
        finishLine.AddComponent<AudioSource>();
        FinishEnter fe = finishLine.AddComponent<FinishEnter>();
        fe.EndRoot = Prefab("EndRoot").transform;
        fe.ComplCkeck = Prefab("ComplCkeck").transform;
        fe.TimeOver = Prefab("TimeOver").transform;
        fe.GruzRed = Prefab("GruzRed").transform;

        // This first frame starts the manager. The manager spawns a clone of the car prefab at
        // carPosition and removes TempCamera.
        Host.Frame();
        GameObject player = GameObject.FindWithTag("MainCar");
        VehicleController vc = player.GetComponent<VehicleController>();
        VehicleMobileInput mi = player.GetComponent<VehicleMobileInput>();
        Say("Car spawned: " + player.name + " at " + player.transform.position + ", TempCamera left: " + (GameObject.FindWithTag("TempCamera") != null));
        Say("Dashboard on: " + GameObject.FindWithTag("DashBoard").GetComponent<DashBoard>().enabled);
        Say("Camera far clip plane: " + mainCamera.GetComponent<Camera>().farClipPlane);
        Say("InternetChecker shown: " + (GameObject.FindWithTag("InternetChecker") != null) + ", interstitials loaded: " + GoogleMobileAd.interstitialLoads);

        // The touch controls, wired to the spawned car before they wake, as the scene would have them.
        GameObject ui = Obj("UIUPR", "UIUPR");
        // Components added while the object is inactive do not wake until it is switched on below,
        // so their fields are all set first.
        ui.SetActive(false);
        GameObject pedalsLeft = Obj("PedalsLeft", parent: ui);
        GameObject pedalsRight = Obj("PedalsRight", parent: ui);
        GameObject[] arrows = { Obj("RulLeft", parent: ui), Obj("RulRight", parent: ui) };
        foreach (GameObject arrow in arrows)
        {
            Arrowsrul a = arrow.AddComponent<Arrowsrul>();
            a.MI = mi;
            a.pedalLeft = pedalsLeft;
            a.pedalRight = pedalsRight;
        }
        GameObject brakePedal = Obj("Left", parent: ui);
        breakButton brake = brakePedal.AddComponent<breakButton>();
        brake.MI = mi;
        brake.brakeLights = Obj("BrakeLights", parent: ui);
        brake.brakeLights.SetActive(false);
        GameObject gear = Obj("Gear", parent: ui);
        gear.AddComponent<AudioSource>();
        UISlider slider = gear.AddComponent<UISlider>();
        gear.AddComponent<akpp>().MI = mi;
        GameObject camButton = Obj("ButtonCam", parent: ui);
        camButton.AddComponent<ButtonCam>();
        GameObject settings = Obj("ButtonSettings", parent: ui);
        settings.AddComponent<ButtonSettingsCar>();
        Obj("ButtonRestart", parent: ui).AddComponent<ButtonRestart>();
        // On waking, each control already has MI and the pedals in place.
        ui.SetActive(true);
        // ACC 1 leaves MI.ACC false, so the arrows stay and only the right pedals show.
        Say("Controls: RulLeft registered: " + (gm.RulLeft == arrows[0]) + ", ACC (tilt steering): " + mi.ACC + ", right pedals shown: " + pedalsRight.activeInHierarchy);

        Press(arrows[0], true);
        Say("RulLeft pressed: steer " + vc.steerInput);
        Press(arrows[0], false);
        Say("RulLeft released: steer " + vc.steerInput);
        arrows[1].SendMessage("OnDragOver");
        Host.Frame();
        Say("Dragged over RulRight: steer " + vc.steerInput);
        arrows[1].SendMessage("OnDragOut");
        Host.Frame();
        Say("Dragged out of RulRight: steer " + vc.steerInput);
        Press(brakePedal, true);
        Say("Brake pressed: brake " + vc.brakeInput + ", brake lights " + brake.brakeLights.activeInHierarchy);
        Press(brakePedal, false);
        Say("Brake released: brake " + vc.brakeInput + ", brake lights " + brake.brakeLights.activeInHierarchy);
        // No gas pedal is among the scripts: the player's foot is held down here.
        mi.throttleAndBrakeAxis = 1f;
        // With the throttle held, 0.5 gives reverse (throttle -1), 1 gives parking (throttle 0,
        // brake 1), and 0 gives drive again (throttle 1).
        foreach (float position in new[] { 0.5f, 1f, 0f })
        {
            slider.value = position;
            Host.Frame();
            Say("Gear slider at " + position + ": reverse " + mi.reverse + ", parking " + mi.parking + ", throttle " + vc.throttleInput + ", brake " + vc.brakeInput);
        }
        Press(camButton, true);
        Say("Camera button: view " + mainCamera.GetComponent<VehicleCameraController>().view);
        Press(settings, true);
        // The open panel goes by UISettingsCar, with a capital S. Find matches names exactly.
        Say("Settings open: " + (GameObject.Find("UISettingsCar") != null));
        Press(GameObject.Find("ButtonContinue"), true);
        Say("Continue pressed, settings open: " + (GameObject.Find("UISettingsCar") != null));
        Host.Advance(2f);
        Say("Dashboard on, 2 s on: " + GameObject.FindWithTag("DashBoard").GetComponent<DashBoard>().enabled);

        Collider carCollider = GameObject.FindWithTag("Car").GetComponent<Collider>();
        // When touched before any checkpoint is passed, the finish shows the ComplCkeck hint and
        // leaves level2 unset.
        Host.Touch(finish, carCollider);
        Say("Finish before the checkpoints: hint " + (GameObject.FindWithTag("ComplCkeck") != null ? "ComplCkeck" : "none") + ", level2 unlocked: " + PlayerPrefs.GetInt("level2"));
        Host.Untouch(finish, carCollider);
        foreach (Collider check in checkpoints)
        {
            Host.Touch(check, carCollider);
            Host.Untouch(check, carCollider);
            Say(check.name + " checked: " + check.GetComponent<checkCollider>().checkeded);
            Host.Advance(1f);
        }
        Host.Touch(finish, carCollider);
        Say("Finish: level2 unlocked: " + PlayerPrefs.GetInt("level2") + ", car parked: " + mi.parking + ", car cameras on: " + GameObject.FindWithTag("CarCam").GetComponent<Camera>().enabled);
        // The result screen comes about 1.47 s after the finish, so it is up by 1.5 s.
        Host.Advance(1.5f);
        // Main never sets ShowAdpressed. With it at 0, one interstitial is shown.
        Say("After 1.5 s: interstitials shown " + GoogleMobileAd.interstitialShows + ", result screen: " + (GameObject.FindWithTag("EndRoot") != null));
        Host.Advance(1f);
        // The smoke is gone by 2.5 s, but the car stays until some time between 2.5 and 4 s.
        Say("After 2.5 s: smoke left: " + GameObject.FindGameObjectsWithTag("Smoke").Length);
        Host.Advance(1.5f);
        // Unity's == makes a destroyed object equal null, so the old reference shows the removal.
        Say("After 4 s: car removed: " + (player == null));
    }
}
