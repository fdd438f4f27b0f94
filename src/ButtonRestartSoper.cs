using UnityEngine;

public class ButtonRestartSoper : MonoBehaviour
{
	private void OnPress(bool d)
	{
		bool flag = d;
		if (flag)
		{
			// Reloads the current scene without touching the restart count or ads.
			Application.LoadLevelAsync(Application.loadedLevelName);
		}
	}
}
