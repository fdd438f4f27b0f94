using System;
using System.IO;
using EVP;
using StandIn;
using UnityEngine;
using Xunit;

// The stand-in engine's state is global: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene "level1", cleared prefs and no ads counted, and builds what
/// it needs as the engine's host would.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1f;
        GoogleMobileAd.interstitialLoads = GoogleMobileAd.interstitialShows = 0;
        Host.Tilt(Vector3.zero);
        Application.LoadLevel("level1");
        Host.Frame();
    }

    protected static GameObject Obj(string name, string tag = "Untagged", GameObject parent = null, bool active = true)
    {
        var g = new GameObject(name) { tag = tag };
        if (parent != null)
        {
            g.transform.parent = parent.transform;
        }
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// A blank prefab tagged with its own name, so that its copies can be counted.
    /// </summary>
    protected static GameObject Prefab(string name, string tag = null)
    {
        var g = new GameObject(name) { tag = tag ?? name };
        Host.RegisterPrefab(g);
        return g;
    }

    /// <summary>
    /// A car prefab: root with the vehicle scripts, the collider tagged Car two levels below it, its
    /// camera, tow hitch, dashboard and car camera.
    /// </summary>
    protected static GameObject Car(string name, string tag = "MainCar")
    {
        GameObject car = Prefab(name, tag);
        car.AddComponent<Rigidbody>();
        car.AddComponent<VehicleController>();
        car.AddComponent<VehicleMobileInput>();
        car.AddComponent<VehicleRandomInput>();
        Obj("Collider", "Car", Obj("Body", parent: car)).AddComponent<Collider>();
        Obj("Camera", "MainCamera", car).AddComponent<VehicleCameraController>().target = car.transform;
        Obj("Hitch", "farcop", car).transform.position = new Vector3(0f, 0.5f, -2f);
        Obj("DashBoard", "DashBoard", car).AddComponent<DashBoard>();
        Obj("CarCam", "CarCam", car).AddComponent<Camera>();
        return car;
    }

    protected static Collider CarCollider(int index = 0) => GameObject.FindGameObjectsWithTag("Car")[index].GetComponent<Collider>();

    protected static GameManag GameManager() => Obj("GameManager", "GameManager").AddComponent<GameManag>();

    protected static void Press(GameObject button, bool down = true) => button.SendMessage("OnPress", down);

    protected static int Count(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;

    protected static string Log(Action run)
    {
        TextWriter console = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try
        {
            run();
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString();
    }
}
