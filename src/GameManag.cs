/*
 * Builds the level scene on Start from inspector flags. It spawns an InternetChecker when
 * checkInternet is set and ShowAd reads 0, and always preloads an interstitial ad. With carPrefab
 * set, the player car is spawned unless tutorial is on. Without it, soperTiaga builds a two-car
 * scene joined by a verevka rope; otherwise a start UI is loaded from Resources. An assigned tutor
 * object is shown 2 s after Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManag : MonoBehaviour {

    public bool DefferedCam = false;
    public bool showLabelLaps = false;
    public bool raceWithSoper = false;
    public GameObject[] soper;
    public int numberofpositions;
    //Set InternetChecker
    public bool checkInternet = true;        
    public bool canStartNow = true;
    public int numberLaps = 2;							//Laps count
    public int seconds = 10;							//Start seconds value
    public int CameraViewDistance = 250;				//Set camera viewing distance

    public float soprCx = 0;

    public bool enablePricep = false;
    public Transform pricep;
    public bool enableLebedka = false;

    public bool enableRain = false;
    public Transform rain;

    public bool enableSvet = false;

    public Transform carPrefab;
    public Vector3 carPosition;

    public GameObject RulLeft;
    public GameObject Handbrake;
    public GameObject Nature;
    public GameObject Shadow;
    public GameObject Rain;

    public bool car1 = true;
    public bool car2 = true;
    public bool car3 = true;
    public bool car4 = true;
    public bool car5 = true;
    public bool car6 = true;

    public GameObject tutor;
    public bool tutorial = false;

    /// <summary>
    /// Activates every object in soper; Start does not call it.
    /// </summary>
    public void EnableSoper()
    {
        for(int i = 0; i < soper.Length; i++)
        {
            soper[i].SetActive(true);
        }
    }

    public bool soperTiaga = false;
    public Transform[] myCar;
    public Transform[] soperCar;

    void Start () {
        if (checkInternet)
        {
            if (PlayerPrefs.GetInt("ShowAd") == 0)
            {
                Instantiate(Resources.Load("InternetChecker"));
            }
        }

        // Runs regardless of ShowAd; only the InternetChecker spawn is gated on that key.
        GoogleMobileAd.LoadInterstitialAd();

        if (carPrefab)
        {
            if (tutorial == false)
            {
                // The car faces 90° about Y at carPosition; the placeholder TempCamera is removed
                // once the real car exists.
                Instantiate(carPrefab, carPosition, Quaternion.Euler(0f, 90f, 0f));
                Destroy(GameObject.FindWithTag("TempCamera"));
            }
            else
            {

            }
        }
        else
        {
            // In tutorial mode with carPrefab set, nothing is spawned and TempCamera stays; this
            // branch runs only when carPrefab is unset.
            if (soperTiaga == true)
            {
                
                Destroy(GameObject.FindWithTag("TempCamera"));
                // The integer form of Random.Range excludes its upper bound, so the index is valid
                // for a non-empty soperCar. The prefab is then loaded from Resources by the
                // entry's name, so a Resources asset with that exact name must exist.
                int randInt2 = Random.Range(0, soperCar.Length);
                string soperName = soperCar[randInt2].name;
                // Spawned 11.27 units toward -Z from carPosition and turned 180° about Y, so it
                // faces the opposite way from the player car placed at carPosition.
                Instantiate(Resources.Load(soperName), carPosition - new Vector3 (0, 0, 11.27f) , Quaternion.Euler(0f, 180f, 0f));

                // The spawned soper car is found by the MainCar tag, so this retag must happen
                // before the player car is spawned, or the lookup could return that car instead.
                GameObject.FindGameObjectWithTag("MainCar").tag = "soper";

                Destroy(GameObject.FindWithTag("MainCamera"));
                Destroy(GameObject.FindWithTag("UIUPR"));
                Destroy(GameObject.FindWithTag("DashBoard"));

                // Both input components are disabled so the soper car no longer reacts to player
                // or random input.
                GameObject.FindGameObjectWithTag("soper").GetComponent<EVP.VehicleMobileInput>().enabled = false;
                GameObject.FindGameObjectWithTag("soper").GetComponent<EVP.VehicleRandomInput>().enabled = false;

                // Same Resources-by-name rule as the soper car; this one is spawned at carPosition
                // with no rotation.
                int randInt = Random.Range(0, myCar.Length);
                string srcName = myCar[randInt].name;
                GameObject srcSpawned = (GameObject)Instantiate(Resources.Load(srcName), carPosition, Quaternion.identity);

                Transform CubeJoint = GameObject.FindGameObjectWithTag("soperCube").transform;
                // Needs at least two objects tagged farcop; cube1 and cube2 take the first two in
                // the order the tag search returns them.
                GameObject[] cubs = GameObject.FindGameObjectsWithTag("farcop");
                CubeJoint.GetComponent<verevka>().cube1 = cubs[0].transform;
                CubeJoint.GetComponent<verevka>().cube2 = cubs[1].transform;
                CubeJoint.GetComponent<verevka>().enabled = true;
                CubeJoint.GetComponent<LineRenderer>().enabled = true;

                // Parenting the rope joint to the player car makes it move with that car.
                CubeJoint.parent = srcSpawned.transform;

                GameObject.FindWithTag("MainCamera").SendMessage("ChangeTarget");

            }
            else
            {
                // Without carPrefab or soperTiaga, no car is spawned here; the scene starts from
                // the start UI loaded from Resources.
                Instantiate(Resources.Load("UI RootGGStart"));
            }
        }
        if (tutor)
        {
            StartCoroutine(ShowTutor(1.0f));
        }
    }
    IEnumerator ShowTutor(float waitingTime)
    {
        // The delay is a fixed 2 s after Start before tutor becomes active.
        yield return new WaitForSeconds(2.0f);
            tutor.SetActive(true);
    }
}
