/*
 * Acts according to the object's name. ButtonMenu restores a time scale of 1 and loads the menu
 * scene, and ButtonContinue destroys the UISettingsCar overlay.
 */
using System;
using UnityEngine;

public class CarPitsLowBtn : MonoBehaviour
{
	private void Start()
	{
	}

	private void OnPress(bool d)
	{
		if (d)
		{
			if (base.gameObject.name.Equals("ButtonMenu"))
			{
				Time.timeScale = 1f;
				Application.LoadLevel("menu");
			}
			else
			{
				if (base.gameObject.name.Equals("ButtonContinue"))
				{
					UnityEngine.Object.Destroy(GameObject.Find("UISettingsCar"));
				}
			}
		}
	}
}
