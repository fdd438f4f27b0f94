/*
 * Ends a level when a collider tagged Car enters this trigger. Start collects every object tagged
 * checkCheckpoint into checkCol and its checkCollider into ras at the same index. On entry,
 * CanFinish first requires the PricTrigger object's pricepTrigger to report AllGruzHere, if that
 * object exists. It then requires every checkpoint to be checkeded and canFin to be true. A
 * passing entry parks the car, removes its dashboard and cameras, and starts FinishLevel, which
 * unlocks the next level and later destroys the car. A failing entry instead spawns GruzRed,
 * ComplCkeck or TimeOver.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

namespace EVP
{
    /// <summary>
    /// canFin is read here but never written, so finishing can only be blocked by clearing it from
    /// the inspector or from other code. While it is false, a failing entry shows TimeOver.
    /// </summary>
    public class FinishEnter : MonoBehaviour
    {

        /// <summary>
        /// The lookup in Start is replaced on every trigger entry before use, so this holds
        /// whichever object carries the MainCamera tag at that moment.
        /// </summary>
        private GameObject cam;
        /// <summary>
        /// Root object of the car that finished; it stays null until a successful entry and is
        /// destroyed at the end of FinishLevel.
        /// </summary>
        private GameObject tempCar;
        public bool canFin = true;
        /// <summary>
        /// EndRoot, ComplCkeck, TimeOver and GruzRed are each spawned as a copy at the prefab's own
        /// stored position and rotation, so that transform decides where the notice appears.
        /// </summary>
        public Transform EndRoot;
        public Transform ComplCkeck;
        public Transform TimeOver;
        public Transform GruzRed;
        /// <summary>
        /// Public, but Start overwrites it with the tag search result, so any inspector values are
        /// discarded.
        /// </summary>
        public GameObject[] checkCol;
        public checkCollider[] ras;
        /// <summary>
        /// Scratch counter that CanFinish rebuilds from zero on each call.
        /// </summary>
        private int comp;
        /// <summary>
        /// Set by CanFinish when cargo is missing and never cleared in this class; once true, later
        /// failing entries spawn no notice at all.
        /// </summary>
        bool lostGruz = false;
        /// <summary>
        /// Runs once, so the checkpoint set is fixed from here on and checkpoints tagged later are
        /// never counted.
        /// </summary>
        void Start()
        {
            cam = GameObject.FindGameObjectWithTag("MainCamera");
            checkCol = GameObject.FindGameObjectsWithTag("checkCheckpoint");
            ras = new checkCollider[checkCol.Length];
            // Every object tagged checkCheckpoint must carry a checkCollider. One without it
            // leaves a null in ras, and CanFinish reads a field of every entry.
            for (int i = 0; i < checkCol.Length; i++)
            {
                ras[i] = checkCol[i].GetComponent<checkCollider>();
            }
        }

        /// <summary>
        /// Has side effects on the cargo path: each call that finds cargo missing spawns another
        /// GruzRed copy and may show an ad. The checkpoint count is only reached when cargo is
        /// complete or no PricTrigger exists.
        /// </summary>
        bool CanFinish()
        {
            // With no PricTrigger object in the scene, the cargo rule is skipped entirely and only
            // checkpoints and canFin decide.
            if (GameObject.FindGameObjectWithTag("PricTrigger") != null)
            {
                // The PricTrigger object must carry a pricepTrigger component; it is found twice
                // by tag, once for the null test and once here.
                if (GameObject.FindGameObjectWithTag("PricTrigger").GetComponent<pricepTrigger>().AllGruzHere == false)
                {
                    lostGruz = true;
                    Instantiate(GruzRed, GruzRed.position, GruzRed.rotation);
                    // Only ShowAd is checked here, while the completion ad in FinishLevel also
                    // needs ShowAdpressed to be 0. An unset key reads as 0, so the ad shows by
                    // default.
                    if (PlayerPrefs.GetInt("ShowAd") == 0)
                    {
                        GoogleMobileAd.ShowInterstitialAd();
                    }
                    return false;
                }
            }
            // Example: with five checkpoints, four of them checkeded, comp ends at 4, which is not
            // 5, so the method returns false. With no checkpoints, comp stays 0 and equals the
            // length 0, so canFin alone decides.
            comp = 0;
            foreach (var r in ras)
            {
                if (r.checkeded)
                {
                    comp += 1;
                }
            }
            if ((comp == checkCol.Length) && (canFin == true))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Only colliders tagged Car are handled. On success this collider is disabled and the
        /// car's collider is untagged, so this trigger cannot start the finish sequence a second
        /// time.
        /// </summary>
        void OnTriggerEnter(Collider other)
        {
            cam = GameObject.FindGameObjectWithTag("MainCamera");
            if (other.transform.tag.Equals("Car"))
            {
                if (CanFinish() == true)
                {
                    // This object must have an AudioSource, which plays the finish sound.
                    GetComponent<AudioSource>().Play();
                    // Disabling the collider stops any further OnTriggerEnter calls on this finish
                    // object.
                    transform.GetComponent<Collider>().enabled = false;
                    // The car is found by the MainCar tag rather than taken from the colliding
                    // object, so a MainCar-tagged object with VehicleMobileInput must exist.
                    // Setting parking and clearing reverse holds it in place.
                    VehicleMobileInput vm = GameObject.FindGameObjectWithTag("MainCar").GetComponent<VehicleMobileInput>();
                    vm.reverse = false;
                    vm.parking = true;
                    Destroy(GameObject.FindGameObjectWithTag("DashBoard"));
                    // Every object tagged CarCam must have a Camera component, because each one is
                    // switched off, leaving the main camera as the view.
                    GameObject[] carscams = GameObject.FindGameObjectsWithTag("CarCam");
                    for(int i = 0; i < carscams.Length; i++)
                    {
                        carscams[i].GetComponent<Camera>().enabled = false;
                    }
                    // Detaches the main camera from the car before FinishLevel destroys it.
                    cam.GetComponent<VehicleCameraController>().target = null;
                    // With the Car tag removed, the tag test above no longer matches this
                    // collider.
                    other.tag = "Untagged";
                    // FinishLevel runs synchronously up to its first yield, so the next level is
                    // unlocked before this call returns. tempCar is assigned below and first read
                    // 4 s later.
                    StartCoroutine(FinishLevel(1.0f));
                    // The trigger collider must sit exactly two levels below the car's root
                    // object, because that root is what FinishLevel destroys.
                    tempCar = other.transform.parent.parent.gameObject;
                }
                else
                {
                    // Reached when CanFinish returned false. If missing cargo caused it, GruzRed
                    // was already spawned, so no second notice is added here.
                    if (lostGruz == false)
                    {
                        // With canFin true and cargo complete, the failure came from checkpoints
                        // not all being checkeded. With canFin false, TimeOver is shown instead.
                        if (canFin == true)
                        {
                            // Only counts 4 to 8 get the kolch test. When every kolch equals
                            // ras[0].kolch and the tested entry is above zero, nothing is spawned;
                            // otherwise ComplCkeck appears. Because all values must be equal,
                            // testing one index above zero covers them all, and the order of ras
                            // from the tag search does not matter.
                            if (checkCol.Length == 5)
                            {
                                // Example: kolch values 2,2,2,2,2 pass and nothing is spawned;
                                // values 1,1,0,1,1 fail at ras[2], so ComplCkeck is spawned.
                                if ((ras[0].kolch == ras[1].kolch) && (ras[0].kolch == ras[2].kolch) && (ras[0].kolch == ras[3].kolch) && (ras[0].kolch == ras[4].kolch) && (ras[3].kolch > 0))
                                {

                                }
                                else
                                {
                                    Instantiate(ComplCkeck, ComplCkeck.position, ComplCkeck.rotation);
                                }
                            }
                            else if (checkCol.Length == 4)
                            {
                                // For four checkpoints the above-zero test uses ras[2], which is
                                // enough once all four values are equal.
                                if ((ras[0].kolch == ras[1].kolch) && (ras[0].kolch == ras[2].kolch) && (ras[0].kolch == ras[3].kolch) && (ras[2].kolch > 0))
                                {

                                }
                                else
                                {
                                    Instantiate(ComplCkeck, ComplCkeck.position, ComplCkeck.rotation);
                                }
                            }
                            else if (checkCol.Length == 6)
                            {
                                if ((ras[0].kolch == ras[1].kolch) && (ras[0].kolch == ras[2].kolch) && (ras[0].kolch == ras[3].kolch) && (ras[0].kolch == ras[4].kolch) && (ras[0].kolch == ras[5].kolch) && (ras[4].kolch > 0))
                                {

                                }
                                else
                                {
                                    Instantiate(ComplCkeck, ComplCkeck.position, ComplCkeck.rotation);
                                }
                            }
                            else if (checkCol.Length == 7)
                            {
                                if ((ras[0].kolch == ras[1].kolch) && (ras[0].kolch == ras[2].kolch) && (ras[0].kolch == ras[3].kolch) && (ras[0].kolch == ras[4].kolch) && (ras[0].kolch == ras[5].kolch) && (ras[0].kolch == ras[6].kolch) && (ras[5].kolch > 0))
                                {

                                }
                                else
                                {
                                    Instantiate(ComplCkeck, ComplCkeck.position, ComplCkeck.rotation);
                                }
                            }
                            else if (checkCol.Length == 8)
                            {
                                // For eight checkpoints the test uses ras[5], the same index as
                                // the seven-checkpoint case. Equality with ras[0] makes any index
                                // equivalent.
                                if ((ras[0].kolch == ras[1].kolch) && (ras[0].kolch == ras[2].kolch) && (ras[0].kolch == ras[3].kolch) && (ras[0].kolch == ras[4].kolch) && (ras[0].kolch == ras[5].kolch) && (ras[0].kolch == ras[6].kolch) && (ras[0].kolch == ras[7].kolch) && (ras[5].kolch > 0))
                                {

                                }
                                else
                                {
                                    Instantiate(ComplCkeck, ComplCkeck.position, ComplCkeck.rotation);
                                }
                            }
                            else
                            {
                                // Any other checkpoint count, such as 3 or 9, always spawns
                                // ComplCkeck.
                                Instantiate(ComplCkeck, ComplCkeck.position, ComplCkeck.rotation);
                            }
                        }
                        else
                        {
                            // Time-over notice, shown whenever canFin is false and cargo was not
                            // reported missing.
                            Instantiate(TimeOver, TimeOver.position, TimeOver.rotation);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The timeline counts from the StartCoroutine call. The unlock happens at once; at 1.5 s
        /// an ad may show and EndRoot is spawned; at 2.5 s Smoke objects are removed; at 4 s the
        /// car root is destroyed.
        /// </summary>
        IEnumerator FinishLevel(float waitingTime)
        {

            // Maps scene levelN to PlayerPrefs key level(N+1) for N from 1 to 100, writing 1. For
            // example, finishing level7 sets level8 to 1. Any other scene name unlocks nothing,
            // but the rest of the sequence still runs.
            if (Application.loadedLevelName == "level1")
            {
                PlayerPrefs.SetInt("level2", 1);
            }
            else if (Application.loadedLevelName == "level2")
            {
                PlayerPrefs.SetInt("level3", 1);
            }
            else if (Application.loadedLevelName == "level3")
            {
                PlayerPrefs.SetInt("level4", 1);
            }
            else if (Application.loadedLevelName == "level4")
            {
                PlayerPrefs.SetInt("level5", 1);
            }
            else if (Application.loadedLevelName == "level5")
            {
                PlayerPrefs.SetInt("level6", 1);
            }
            else if (Application.loadedLevelName == "level6")
            {
                PlayerPrefs.SetInt("level7", 1);
            }
            else if (Application.loadedLevelName == "level7")
            {
                PlayerPrefs.SetInt("level8", 1);
            }
            else if (Application.loadedLevelName == "level8")
            {
                PlayerPrefs.SetInt("level9", 1);
            }
            else if (Application.loadedLevelName == "level9")
            {
                PlayerPrefs.SetInt("level10", 1);
            }
            else if (Application.loadedLevelName == "level10")
            {
                PlayerPrefs.SetInt("level11", 1);
            }
            else if (Application.loadedLevelName == "level11")
            {
                PlayerPrefs.SetInt("level12", 1);
            }
            else if (Application.loadedLevelName == "level12")
            {
                PlayerPrefs.SetInt("level13", 1);
            }
            else if (Application.loadedLevelName == "level13")
            {
                PlayerPrefs.SetInt("level14", 1);
            }
            else if (Application.loadedLevelName == "level14")
            {
                PlayerPrefs.SetInt("level15", 1);
            }
            else if (Application.loadedLevelName == "level15")
            {
                PlayerPrefs.SetInt("level16", 1);
            }
            else if (Application.loadedLevelName == "level16")
            {
                PlayerPrefs.SetInt("level17", 1);
            }
            else if (Application.loadedLevelName == "level17")
            {
                PlayerPrefs.SetInt("level18", 1);
            }
            else if (Application.loadedLevelName == "level18")
            {
                PlayerPrefs.SetInt("level19", 1);
            }
            else if (Application.loadedLevelName == "level19")
            {
                PlayerPrefs.SetInt("level20", 1);
            }
            else if (Application.loadedLevelName == "level20")
            {
                PlayerPrefs.SetInt("level21", 1);
            }
            else if (Application.loadedLevelName == "level21")
            {
                PlayerPrefs.SetInt("level22", 1);
            }
            else if (Application.loadedLevelName == "level22")
            {
                PlayerPrefs.SetInt("level23", 1);
            }
            else if (Application.loadedLevelName == "level23")
            {
                PlayerPrefs.SetInt("level24", 1);
            }
            else if (Application.loadedLevelName == "level24")
            {
                PlayerPrefs.SetInt("level25", 1);
            }
            else if (Application.loadedLevelName == "level25")
            {
                PlayerPrefs.SetInt("level26", 1);
            }
            else if (Application.loadedLevelName == "level26")
            {
                PlayerPrefs.SetInt("level27", 1);
            }
            else if (Application.loadedLevelName == "level27")
            {
                PlayerPrefs.SetInt("level28", 1);
            }
            else if (Application.loadedLevelName == "level28")
            {
                PlayerPrefs.SetInt("level29", 1);
            }
            else if (Application.loadedLevelName == "level29")
            {
                PlayerPrefs.SetInt("level30", 1);
            }
            else if (Application.loadedLevelName == "level30")
            {
                PlayerPrefs.SetInt("level31", 1);
            }
            else if (Application.loadedLevelName == "level31")
            {
                PlayerPrefs.SetInt("level32", 1);
            }
            else if (Application.loadedLevelName == "level32")
            {
                PlayerPrefs.SetInt("level33", 1);
            }
            else if (Application.loadedLevelName == "level33")
            {
                PlayerPrefs.SetInt("level34", 1);
            }
            else if (Application.loadedLevelName == "level34")
            {
                PlayerPrefs.SetInt("level35", 1);
            }
            else if (Application.loadedLevelName == "level35")
            {
                PlayerPrefs.SetInt("level36", 1);
            }
            else if (Application.loadedLevelName == "level36")
            {
                PlayerPrefs.SetInt("level37", 1);
            }
            else if (Application.loadedLevelName == "level37")
            {
                PlayerPrefs.SetInt("level38", 1);
            }
            else if (Application.loadedLevelName == "level38")
            {
                PlayerPrefs.SetInt("level39", 1);
            }
            else if (Application.loadedLevelName == "level39")
            {
                PlayerPrefs.SetInt("level40", 1);
            }
            else if (Application.loadedLevelName == "level40")
            {
                PlayerPrefs.SetInt("level41", 1);
            }
            else if (Application.loadedLevelName == "level41")
            {
                PlayerPrefs.SetInt("level42", 1);
            }
            else if (Application.loadedLevelName == "level42")
            {
                PlayerPrefs.SetInt("level43", 1);
            }
            else if (Application.loadedLevelName == "level43")
            {
                PlayerPrefs.SetInt("level44", 1);
            }
            else if (Application.loadedLevelName == "level44")
            {
                PlayerPrefs.SetInt("level45", 1);
            }
            else if (Application.loadedLevelName == "level45")
            {
                PlayerPrefs.SetInt("level46", 1);
            }
            else if (Application.loadedLevelName == "level46")
            {
                PlayerPrefs.SetInt("level47", 1);
            }
            else if (Application.loadedLevelName == "level47")
            {
                PlayerPrefs.SetInt("level48", 1);
            }
            else if (Application.loadedLevelName == "level48")
            {
                PlayerPrefs.SetInt("level49", 1);
            }
            else if (Application.loadedLevelName == "level49")
            {
                PlayerPrefs.SetInt("level50", 1);
            }
            else if (Application.loadedLevelName == "level50")
            {
                PlayerPrefs.SetInt("level51", 1);
            }
            else if (Application.loadedLevelName == "level51")
            {
                PlayerPrefs.SetInt("level52", 1);
            }
            else if (Application.loadedLevelName == "level52")
            {
                PlayerPrefs.SetInt("level53", 1);
            }
            else if (Application.loadedLevelName == "level53")
            {
                PlayerPrefs.SetInt("level54", 1);
            }
            else if (Application.loadedLevelName == "level54")
            {
                PlayerPrefs.SetInt("level55", 1);
            }
            else if (Application.loadedLevelName == "level55")
            {
                PlayerPrefs.SetInt("level56", 1);
            }
            else if (Application.loadedLevelName == "level56")
            {
                PlayerPrefs.SetInt("level57", 1);
            }
            else if (Application.loadedLevelName == "level57")
            {
                PlayerPrefs.SetInt("level58", 1);
            }
            else if (Application.loadedLevelName == "level58")
            {
                PlayerPrefs.SetInt("level59", 1);
            }
            else if (Application.loadedLevelName == "level59")
            {
                PlayerPrefs.SetInt("level60", 1);
            }
            else if (Application.loadedLevelName == "level60")
            {
                PlayerPrefs.SetInt("level61", 1);
            }
            else if (Application.loadedLevelName == "level61")
            {
                PlayerPrefs.SetInt("level62", 1);
            }
            else if (Application.loadedLevelName == "level62")
            {
                PlayerPrefs.SetInt("level63", 1);
            }
            else if (Application.loadedLevelName == "level63")
            {
                PlayerPrefs.SetInt("level64", 1);
            }
            else if (Application.loadedLevelName == "level64")
            {
                PlayerPrefs.SetInt("level65", 1);
            }
            else if (Application.loadedLevelName == "level65")
            {
                PlayerPrefs.SetInt("level66", 1);
            }
            else if (Application.loadedLevelName == "level66")
            {
                PlayerPrefs.SetInt("level67", 1);
            }
            else if (Application.loadedLevelName == "level67")
            {
                PlayerPrefs.SetInt("level68", 1);
            }
            else if (Application.loadedLevelName == "level68")
            {
                PlayerPrefs.SetInt("level69", 1);
            }
            else if (Application.loadedLevelName == "level69")
            {
                PlayerPrefs.SetInt("level70", 1);
            }
            else if (Application.loadedLevelName == "level70")
            {
                PlayerPrefs.SetInt("level71", 1);
            }
            else if (Application.loadedLevelName == "level71")
            {
                PlayerPrefs.SetInt("level72", 1);
            }
            else if (Application.loadedLevelName == "level72")
            {
                PlayerPrefs.SetInt("level73", 1);
            }
            else if (Application.loadedLevelName == "level73")
            {
                PlayerPrefs.SetInt("level74", 1);
            }
            else if (Application.loadedLevelName == "level74")
            {
                PlayerPrefs.SetInt("level75", 1);
            }
            else if (Application.loadedLevelName == "level75")
            {
                PlayerPrefs.SetInt("level76", 1);
            }
            else if (Application.loadedLevelName == "level76")
            {
                PlayerPrefs.SetInt("level77", 1);
            }
            else if (Application.loadedLevelName == "level77")
            {
                PlayerPrefs.SetInt("level78", 1);
            }
            else if (Application.loadedLevelName == "level78")
            {
                PlayerPrefs.SetInt("level79", 1);
            }
            else if (Application.loadedLevelName == "level79")
            {
                PlayerPrefs.SetInt("level80", 1);
            }
            else if (Application.loadedLevelName == "level80")
            {
                PlayerPrefs.SetInt("level81", 1);
            }
            else if (Application.loadedLevelName == "level81")
            {
                PlayerPrefs.SetInt("level82", 1);
            }
            else if (Application.loadedLevelName == "level82")
            {
                PlayerPrefs.SetInt("level83", 1);
            }
            else if (Application.loadedLevelName == "level83")
            {
                PlayerPrefs.SetInt("level84", 1);
            }
            else if (Application.loadedLevelName == "level84")
            {
                PlayerPrefs.SetInt("level85", 1);
            }
            else if (Application.loadedLevelName == "level85")
            {
                PlayerPrefs.SetInt("level86", 1);
            }
            else if (Application.loadedLevelName == "level86")
            {
                PlayerPrefs.SetInt("level87", 1);
            }
            else if (Application.loadedLevelName == "level87")
            {
                PlayerPrefs.SetInt("level88", 1);
            }
            else if (Application.loadedLevelName == "level88")
            {
                PlayerPrefs.SetInt("level89", 1);
            }
            else if (Application.loadedLevelName == "level89")
            {
                PlayerPrefs.SetInt("level90", 1);
            }
            else if (Application.loadedLevelName == "level90")
            {
                PlayerPrefs.SetInt("level91", 1);
            }
            else if (Application.loadedLevelName == "level91")
            {
                PlayerPrefs.SetInt("level92", 1);
            }
            else if (Application.loadedLevelName == "level92")
            {
                PlayerPrefs.SetInt("level93", 1);
            }
            else if (Application.loadedLevelName == "level93")
            {
                PlayerPrefs.SetInt("level94", 1);
            }
            else if (Application.loadedLevelName == "level94")
            {
                PlayerPrefs.SetInt("level95", 1);
            }
            else if (Application.loadedLevelName == "level95")
            {
                PlayerPrefs.SetInt("level96", 1);
            }
            else if (Application.loadedLevelName == "level96")
            {
                PlayerPrefs.SetInt("level97", 1);
            }
            else if (Application.loadedLevelName == "level97")
            {
                PlayerPrefs.SetInt("level98", 1);
            }
            else if (Application.loadedLevelName == "level98")
            {
                PlayerPrefs.SetInt("level99", 1);
            }
            else if (Application.loadedLevelName == "level99")
            {
                PlayerPrefs.SetInt("level100", 1);
            }
            else if (Application.loadedLevelName == "level100")
            {
                // level100 is the last mapped scene, so level101 is the highest key this chain
                // writes.
                PlayerPrefs.SetInt("level101", 1);
            }

            // This pause gives the finish sound and the parked car time to play out before the end
            // screen appears.
            yield return new WaitForSeconds(1.5f);
            // The ad needs both ShowAd and ShowAdpressed to read 0. A key that was never set reads
            // as 0, so the ad shows unless one of them was written non-zero.
            if (PlayerPrefs.GetInt("ShowAd") == 0 && PlayerPrefs.GetInt("ShowAdpressed") == 0)
            {
                GoogleMobileAd.ShowInterstitialAd();
            }
            // The end screen is spawned after the optional ad call, whatever the ad result.
            Instantiate(EndRoot, EndRoot.position, EndRoot.rotation);
            yield return new WaitForSeconds(1.0f);
            // Removes every object tagged Smoke in the scene, not only those belonging to the
            // finishing car.
            GameObject[] smoke = GameObject.FindGameObjectsWithTag("Smoke");
            for (int i = 0; i < smoke.Length; i++)
            {
                Destroy(smoke[i]);
            }
            yield return new WaitForSeconds(1.5f);
            // Destroying the root removes the whole car hierarchy, including the collider that was
            // untagged on entry.
            Destroy(tempCar);
        }
    }
}
