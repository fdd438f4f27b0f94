/*
 * Reloads the current scene on each press and, first, counts presses in PlayerPrefs for an ad
 * check.
 */
using UnityEngine;

public class ButtonRestart : MonoBehaviour
{
	private void OnPress(bool d)
	{
		if (d)
		{
			PlayerPrefs.SetInt("restar", PlayerPrefs.GetInt("restar") + 1);
			// The counter persists across sessions and resets to 0 after reaching 4, so the ad
			// check runs on every fourth restart.
			if (PlayerPrefs.GetInt("restar") > 3)
			{
				if (PlayerPrefs.GetInt("ShowAd") == 0 && PlayerPrefs.GetInt("ShowAdpressed") == 0)
				{
					GoogleMobileAd.ShowInterstitialAd();
				}
				PlayerPrefs.SetInt("restar", 0);
			}
			Application.LoadLevelAsync(Application.loadedLevelName);
		}
	}
}
