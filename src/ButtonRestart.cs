using UnityEngine;

public class ButtonRestart : MonoBehaviour
{
	private void OnPress(bool d)
	{
		bool flag = d;
		if (flag)
		{
			// The count lives in PlayerPrefs, so it survives the scene reload below.
			PlayerPrefs.SetInt("restar", PlayerPrefs.GetInt("restar") + 1);
			// The fourth restart resets the count. The ad shows only if both ad keys read 0 (a
			// missing key reads 0).
			bool flag2 = PlayerPrefs.GetInt("restar") > 3;
			if (flag2)
			{
				bool flag3 = PlayerPrefs.GetInt("ShowAd") == 0 && PlayerPrefs.GetInt("ShowAdpressed") == 0;
				if (flag3)
				{
					GoogleMobileAd.ShowInterstitialAd();
				}
				PlayerPrefs.SetInt("restar", 0);
			}
			Application.LoadLevelAsync(Application.loadedLevelName);
		}
	}
}
