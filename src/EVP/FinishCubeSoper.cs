/*
 * Ends a race when a collider tagged "Car" enters this trigger. OnTriggerEnter picks win or lose
 * from the tag on the entering collider's grandparent. In both cases it plays this object's
 * AudioSource and turns off its own collider so no second result can fire. It then puts the
 * MainCar input into parking, destroys the DashBoard, disables every CarCam camera, clears the
 * main camera's target and brakes the car tagged "soper". Each branch then starts a coroutine that
 * spawns a result object at EndRoot's pose: WinLevel first saves a PlayerPrefs unlock flag for the
 * next level, while LoseLevel only waits and spawns.
 */
using UnityEngine;
using System;
using System.Collections;
namespace EVP{
public class FinishCubeSoper : MonoBehaviour {
		
		/// <summary>
		/// Looked up by tag in Start and again on every trigger, so the camera is found even if it
		/// only appears after Start.
		/// </summary>
		GameObject cam ;
		GameObject tempCar;
		/// <summary>
		/// Used twice: as the spawn pose for both result objects, and as the object WinLevel copies
		/// on a win.
		/// </summary>
		public Transform EndRoot;
		/// <summary>
		/// Spawned by LoseLevel at EndRoot's position and rotation, not at its own.
		/// </summary>
		public Transform YouLoseRoot;
		public bool canFin=true;
	void  Start() {
		cam = GameObject.FindGameObjectWithTag("MainCamera");
			
		}
	/// <summary>
	/// Runs the finish logic once. After either branch the trigger's collider is off, and the
	/// entering collider is retagged "Untagged", so it no longer passes the "Car" check.
	/// </summary>
	void OnTriggerEnter(Collider other){
		cam = GameObject.FindGameObjectWithTag("MainCamera");
		// Equals is case-sensitive, so only the exact tag "Car" starts a result.
		if (other.transform.tag.Equals("Car") ) {

			// Assumes the tagged collider sits two levels below the car root; a collider without a
			// grandparent throws here. Only a car whose grandparent is not tagged MainCar takes
			// this branch, which runs WinLevel and unlocks the next level.
			if (other.transform.parent.parent.tag.Equals("MainCar") == false) {
				GetComponent<AudioSource> ().Play();
				// Disabling the trigger's own collider stops further OnTriggerEnter calls on it,
				// so a second car crossing later cannot produce another result.
				transform.GetComponent<Collider>().enabled = false;
				// Needs an object tagged MainCar with a VehicleMobileInput. In this branch that
				// component stays enabled and only its reverse and parking flags change; the lose
				// branch also disables it.
				var vm = GameObject.FindGameObjectWithTag("MainCar").GetComponent<VehicleMobileInput>();
				vm.reverse = false;
				vm.parking = true;
					Destroy(GameObject.FindGameObjectWithTag("DashBoard"));
				// FindGameObjectsWithTag gives an empty array when nothing has the tag, so with no
				// CarCam objects the loop does nothing.
				GameObject[] carscams = GameObject.FindGameObjectsWithTag("CarCam");
					for(int i = 0; i < carscams.Length; i++)
					{
						carscams[i].GetComponent<Camera>().enabled=false;
					}
			
				// Clearing the target leaves the main camera's controller with nothing to follow.
				cam.GetComponent<VehicleCameraController>().target=null;
				other.tag="Untagged";
				
				// The coroutine ignores its waitingTime argument; its timing comes from the fixed
				// waits inside WinLevel.
				StartCoroutine(WinLevel(1.0f));
				
					// The "soper" car's random input is turned off, then its brake is set to full
					// and its throttle to zero. An object tagged "soper" with these components
					// must exist, or this chain throws before tempCar is set.
					var soperCar = GameObject.FindGameObjectWithTag ("soper");
					soperCar.GetComponent<VehicleRandomInput> ().enabled = false; 
					soperCar.GetComponent<VehicleController> ().brakeInput = 1; 
					soperCar.GetComponent<VehicleController> ().throttleInput = 0; 
				// Keeps the root of the car that crossed, two levels above the collider, the same
				// object the tag check looked at.
				tempCar=other.transform.parent.parent.gameObject;

			} else {
				// Reached when the crossing car's grandparent is tagged MainCar; this branch runs
				// LoseLevel.
				GetComponent<AudioSource> ().Play();
				transform.GetComponent<Collider>().enabled = false;

					// The player car is fetched once here and reused for all its later changes in
					// this branch.
					var mainCar = GameObject.FindGameObjectWithTag ("MainCar");
					mainCar.GetComponent<VehicleMobileInput> ().reverse = false; 
					mainCar.GetComponent<VehicleMobileInput> ().parking = true; 
					// The coroutine's first step is a wait, so none of its body runs before the
					// cleanup below finishes in this same call.
					StartCoroutine(LoseLevel(1.0f));
					Destroy(GameObject.FindGameObjectWithTag("DashBoard"));
					GameObject[] carscams = GameObject.FindGameObjectsWithTag("CarCam");
					for(int i = 0; i < carscams.Length; i++)
					{
						carscams[i].GetComponent<Camera>().enabled=false;
					}
			
					cam.GetComponent<VehicleCameraController>().target=null;
					// Unlike the win branch, the player's input component is disabled here, and
					// the brake and throttle are then set directly on VehicleController.
					mainCar.GetComponent<VehicleMobileInput>().enabled = false; 
					mainCar.GetComponent<VehicleController> ().brakeInput = 1; 
					mainCar.GetComponent<VehicleController> ().throttleInput = 0; 
					
					var soperCar = GameObject.FindGameObjectWithTag ("soper");
					soperCar.GetComponent<VehicleRandomInput> ().enabled = false; 
					soperCar.GetComponent<VehicleController> ().brakeInput = 1; 
					soperCar.GetComponent<VehicleController> ().throttleInput = 0;
				
				other.tag="Untagged";
			}
			}
		}
		/// <summary>
		/// After a fixed 1.5 s it may show an interstitial ad, then spawns YouLoseRoot at EndRoot's
		/// pose. The waitingTime argument is not read.
		/// </summary>
		IEnumerator LoseLevel(float waitingTime ) {
			yield return new WaitForSeconds (1.5f);
			// PlayerPrefs.GetInt returns 0 for a key that was never set, so the ad shows unless
			// one of these two keys holds a non-zero value.
			if(PlayerPrefs.GetInt("ShowAd")==0&&PlayerPrefs.GetInt("ShowAdpressed")==0)
				GoogleMobileAd.ShowInterstitialAd();
			Instantiate(YouLoseRoot ,EndRoot.position,EndRoot.rotation);
		}
		
		/// <summary>
		/// Runs in three timed steps. First it saves the unlock flag for the next level. After 1.5
		/// s it may show an ad and copies EndRoot. After another 1.0 s it removes the Smoke
		/// objects, then waits a final 1.5 s.
		/// </summary>
		IEnumerator WinLevel(float waitingTime ) {
			
			// Application.loadedLevelName is the name of the loaded scene, compared below with
			// exact, case-sensitive ==.
			string currentSceneName = Application.loadedLevelName;
			// Maps scene "levelN" to key "level(N+1)" with value 1. For example, finishing
			// "level7" sets "level8" to 1 and finishing "level100" sets "level101". A scene named
			// anything else, including "Level7", unlocks nothing.
			if (currentSceneName == "level1") {
				PlayerPrefs.SetInt ("level2", 1);
			} else if (currentSceneName == "level2") {
				PlayerPrefs.SetInt ("level3", 1);
			} else if (currentSceneName == "level3") {
				PlayerPrefs.SetInt ("level4", 1);
			} else if (currentSceneName == "level4") {
				PlayerPrefs.SetInt ("level5", 1);
			} else if (currentSceneName == "level5") {
				PlayerPrefs.SetInt ("level6", 1);
			} else if (currentSceneName == "level6") {
				PlayerPrefs.SetInt ("level7", 1);
			} else if (currentSceneName == "level7") {
				PlayerPrefs.SetInt ("level8", 1);
			} else if (currentSceneName == "level8") {
				PlayerPrefs.SetInt ("level9", 1);
			} else if (currentSceneName == "level9") {
				PlayerPrefs.SetInt ("level10", 1);
			} else if (currentSceneName == "level10") {
				PlayerPrefs.SetInt ("level11", 1);
			} else if (currentSceneName == "level11") {
				PlayerPrefs.SetInt ("level12", 1);
			} else if (currentSceneName == "level12") {
				PlayerPrefs.SetInt ("level13", 1);
			} else if (currentSceneName == "level13") {
				PlayerPrefs.SetInt ("level14", 1);
			} else if (currentSceneName == "level14") {
				PlayerPrefs.SetInt ("level15", 1);
			} else if (currentSceneName == "level15") {
				PlayerPrefs.SetInt ("level16", 1);
			} else if (currentSceneName == "level16") {
				PlayerPrefs.SetInt ("level17", 1);
			} else if (currentSceneName == "level17") {
				PlayerPrefs.SetInt ("level18", 1);
			} else if (currentSceneName == "level18") {
				PlayerPrefs.SetInt ("level19", 1);
			} else if (currentSceneName == "level19") {
				PlayerPrefs.SetInt ("level20", 1);
			} else if (currentSceneName == "level20") {
				PlayerPrefs.SetInt ("level21", 1);
			} else if (currentSceneName == "level21") {
				PlayerPrefs.SetInt ("level22", 1);
			} else if (currentSceneName == "level22") {
				PlayerPrefs.SetInt ("level23", 1);
			} else if (currentSceneName == "level23") {
				PlayerPrefs.SetInt ("level24", 1);
			} else if (currentSceneName == "level24") {
				PlayerPrefs.SetInt ("level25", 1);
			} else if (currentSceneName == "level25") {
				PlayerPrefs.SetInt ("level26", 1);
			} else if (currentSceneName == "level26") {
				PlayerPrefs.SetInt ("level27", 1);
			} else if (currentSceneName == "level27") {
				PlayerPrefs.SetInt ("level28", 1);
			} else if (currentSceneName == "level28") {
				PlayerPrefs.SetInt ("level29", 1);
			} else if (currentSceneName == "level29") {
				PlayerPrefs.SetInt ("level30", 1);
			} else if (currentSceneName == "level30") {
				PlayerPrefs.SetInt ("level31", 1);
			} else if (currentSceneName == "level31") {
				PlayerPrefs.SetInt ("level32", 1);
			} else if (currentSceneName == "level32") {
				PlayerPrefs.SetInt ("level33", 1);
			} else if (currentSceneName == "level33") {
				PlayerPrefs.SetInt ("level34", 1);
			} else if (currentSceneName == "level34") {
				PlayerPrefs.SetInt ("level35", 1);
			} else if (currentSceneName == "level35") {
				PlayerPrefs.SetInt ("level36", 1);
			} else if (currentSceneName == "level36") {
				PlayerPrefs.SetInt ("level37", 1);
			} else if (currentSceneName == "level37") {
				PlayerPrefs.SetInt ("level38", 1);
			} else if (currentSceneName == "level38") {
				PlayerPrefs.SetInt ("level39", 1);
			} else if (currentSceneName == "level39") {
				PlayerPrefs.SetInt ("level40", 1);
			} else if (currentSceneName == "level40") {
				PlayerPrefs.SetInt ("level41", 1);
			} else if (currentSceneName == "level41") {
				PlayerPrefs.SetInt ("level42", 1);
			} else if (currentSceneName == "level42") {
				PlayerPrefs.SetInt ("level43", 1);
			} else if (currentSceneName == "level43") {
				PlayerPrefs.SetInt ("level44", 1);
			} else if (currentSceneName == "level44") {
				PlayerPrefs.SetInt ("level45", 1);
			} else if (currentSceneName == "level45") {
				PlayerPrefs.SetInt ("level46", 1);
			} else if (currentSceneName == "level46") {
				PlayerPrefs.SetInt ("level47", 1);
			} else if (currentSceneName == "level47") {
				PlayerPrefs.SetInt ("level48", 1);
			} else if (currentSceneName == "level48") {
				PlayerPrefs.SetInt ("level49", 1);
			} else if (currentSceneName == "level49") {
				PlayerPrefs.SetInt ("level50", 1);
			} else if (currentSceneName == "level50") {
				PlayerPrefs.SetInt ("level51", 1);
			} else if (currentSceneName == "level51") {
				PlayerPrefs.SetInt ("level52", 1);
			} else if (currentSceneName == "level52") {
				PlayerPrefs.SetInt ("level53", 1);
			} else if (currentSceneName == "level53") {
				PlayerPrefs.SetInt ("level54", 1);
			} else if (currentSceneName == "level54") {
				PlayerPrefs.SetInt ("level55", 1);
			} else if (currentSceneName == "level55") {
				PlayerPrefs.SetInt ("level56", 1);
			} else if (currentSceneName == "level56") {
				PlayerPrefs.SetInt ("level57", 1);
			} else if (currentSceneName == "level57") {
				PlayerPrefs.SetInt ("level58", 1);
			} else if (currentSceneName == "level58") {
				PlayerPrefs.SetInt ("level59", 1);
			} else if (currentSceneName == "level59") {
				PlayerPrefs.SetInt ("level60", 1);
			} else if (currentSceneName == "level60") {
				PlayerPrefs.SetInt ("level61", 1);
			} else if (currentSceneName == "level61") {
				PlayerPrefs.SetInt ("level62", 1);
			} else if (currentSceneName == "level62") {
				PlayerPrefs.SetInt ("level63", 1);
			} else if (currentSceneName == "level63") {
				PlayerPrefs.SetInt ("level64", 1);
			} else if (currentSceneName == "level64") {
				PlayerPrefs.SetInt ("level65", 1);
			} else if (currentSceneName == "level65") {
				PlayerPrefs.SetInt ("level66", 1);
			} else if (currentSceneName == "level66") {
				PlayerPrefs.SetInt ("level67", 1);
			} else if (currentSceneName == "level67") {
				PlayerPrefs.SetInt ("level68", 1);
			} else if (currentSceneName == "level68") {
				PlayerPrefs.SetInt ("level69", 1);
			} else if (currentSceneName == "level69") {
				PlayerPrefs.SetInt ("level70", 1);
			} else if (currentSceneName == "level70") {
				PlayerPrefs.SetInt ("level71", 1);
			} else if (currentSceneName == "level71") {
				PlayerPrefs.SetInt ("level72", 1);
			} else if (currentSceneName == "level72") {
				PlayerPrefs.SetInt ("level73", 1);
			} else if (currentSceneName == "level73") {
				PlayerPrefs.SetInt ("level74", 1);
			} else if (currentSceneName == "level74") {
				PlayerPrefs.SetInt ("level75", 1);
			} else if (currentSceneName == "level75") {
				PlayerPrefs.SetInt ("level76", 1);
			} else if (currentSceneName == "level76") {
				PlayerPrefs.SetInt ("level77", 1);
			} else if (currentSceneName == "level77") {
				PlayerPrefs.SetInt ("level78", 1);
			} else if (currentSceneName == "level78") {
				PlayerPrefs.SetInt ("level79", 1);
			} else if (currentSceneName == "level79") {
				PlayerPrefs.SetInt ("level80", 1);
			} else if (currentSceneName == "level80") {
				PlayerPrefs.SetInt ("level81", 1);
			} else if (currentSceneName == "level81") {
				PlayerPrefs.SetInt ("level82", 1);
			} else if (currentSceneName == "level82") {
				PlayerPrefs.SetInt ("level83", 1);
			} else if (currentSceneName == "level83") {
				PlayerPrefs.SetInt ("level84", 1);
			} else if (currentSceneName == "level84") {
				PlayerPrefs.SetInt ("level85", 1);
			} else if (currentSceneName == "level85") {
				PlayerPrefs.SetInt ("level86", 1);
			} else if (currentSceneName == "level86") {
				PlayerPrefs.SetInt ("level87", 1);
			} else if (currentSceneName == "level87") {
				PlayerPrefs.SetInt ("level88", 1);
			} else if (currentSceneName == "level88") {
				PlayerPrefs.SetInt ("level89", 1);
			} else if (currentSceneName == "level89") {
				PlayerPrefs.SetInt ("level90", 1);
			} else if (currentSceneName == "level90") {
				PlayerPrefs.SetInt ("level91", 1);
			} else if (currentSceneName == "level91") {
				PlayerPrefs.SetInt ("level92", 1);
			} else if (currentSceneName == "level92") {
				PlayerPrefs.SetInt ("level93", 1);
			} else if (currentSceneName == "level93") {
				PlayerPrefs.SetInt ("level94", 1);
			} else if (currentSceneName == "level94") {
				PlayerPrefs.SetInt ("level95", 1);
			} else if (currentSceneName == "level95") {
				PlayerPrefs.SetInt ("level96", 1);
			} else if (currentSceneName == "level96") {
				PlayerPrefs.SetInt ("level97", 1);
			} else if (currentSceneName == "level97") {
				PlayerPrefs.SetInt ("level98", 1);
			} else if (currentSceneName == "level98") {
				PlayerPrefs.SetInt ("level99", 1);
			} else if (currentSceneName == "level99") {
				PlayerPrefs.SetInt ("level100", 1);
			} else if (currentSceneName == "level100") {
				PlayerPrefs.SetInt ("level101", 1);
			}


			// The unlock flag is written before this first wait, so it is already stored in
			// PlayerPrefs when the result screen appears.
			yield return new WaitForSeconds (1.5f);
			// Uses the same ad check as LoseLevel: both keys must read 0, and a missing key counts
			// as 0.
			if(PlayerPrefs.GetInt("ShowAd")==0&&PlayerPrefs.GetInt("ShowAdpressed")==0)
				GoogleMobileAd.ShowInterstitialAd();
			// EndRoot is both the object and the pose here, so the copy appears exactly where the
			// referenced object sits.
			Instantiate(EndRoot ,EndRoot.position,EndRoot.rotation);
			yield return new WaitForSeconds (1.0f);
				// Only objects tagged Smoke that exist 1.0 s after the result object appears are
				// destroyed; any spawned later stay.
				GameObject[] smoke = GameObject.FindGameObjectsWithTag("Smoke");
			for(int i = 0; i < smoke.Length; i++)
				{
				Destroy(smoke[i]);
				}
			// Nothing runs after this wait. The coroutine ends 4 s after it starts (1.5 + 1.0 +
			// 1.5).
			yield return new WaitForSeconds (1.5f);
			
		}
	}
}
