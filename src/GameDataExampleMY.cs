/*
 * Keeps purchase flags in PlayerPrefs. Enable methods write 1 under a key, and the Is properties
 * return true once that key exists, whatever its value. ShowAd set to 1 stops the ad paths
 * elsewhere, which require it to read 0.
 */
using UnityEngine;

public class GameDataExampleMY {
	
	public static void EnableRemoveAds() {
		PlayerPrefs.SetInt("ShowAd", 1);
	}
	
	public static bool IsRemoveAdsPurchased	{
		get {
			if(PlayerPrefs.HasKey("ShowAd")) {
				return true;
			} else {
				return false;
			}
		}
	}
	
	
	public static void EnableUnlockCars() {
		PlayerPrefs.SetInt("CarsUnlocked", 1);
	}
	
	public static bool IsUnlockCarsPurchased {
		get {
			if(PlayerPrefs.HasKey("CarsUnlocked")) {
				return true;
			} else {
				return false;
			}
		}
	}
}
