using System;
using UnityEngine;

public class CarPitsLowBtn : MonoBehaviour
{
	private void Start()
	{
	}

	private void OnPress(bool d)
	{
		bool flag = d;
		if (flag)
		{
			bool flag2 = base.gameObject.name.Equals("ButtonMenu");
			if (flag2)
			{
				// Time.timeScale carries over scene loads, so it is reset before loading the menu.
				Time.timeScale = 1f;
				Application.LoadLevel("menu");
			}
			else
			{
				bool flag3 = base.gameObject.name.Equals("ButtonContinue");
				if (flag3)
				{
					// Looks the panel up by the name that ButtonSettingsCar gives it.
					UnityEngine.Object.Destroy(GameObject.Find("UISettingsCar"));
				}
			}
		}
	}
}
