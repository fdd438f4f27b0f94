/*
 * Reloads the currently loaded scene asynchronously when pressed, with no counter or ad.
 */
using UnityEngine;

public class ButtonRestartSoper : MonoBehaviour
{
	private void OnPress(bool d)
	{
		if (d)
		{
			Application.LoadLevelAsync(Application.loadedLevelName);
		}
	}
}
