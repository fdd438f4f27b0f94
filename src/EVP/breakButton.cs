/*
 * Holding the button sets MI.throttleAndBrakeAxis to -1 and shows brakeLights; releasing zeroes
 * that axis and handbrakeAxis and hides the lights.
 */
using System;
using UnityEngine;

namespace EVP
{
	public class breakButton : MonoBehaviour
	{
		public VehicleMobileInput MI;

		public GameObject brakeLights;

		private void OnEnable()
		{
			if (base.name.Contains("Left"))
			{
				// For objects named with Left, MI.ACC is true only when the stored ACC preference
				// is 0.
				if (PlayerPrefs.GetInt("ACC") == 0)
				{
					MI.ACC = true;
				}
				else
				{
					MI.ACC = false;
				}
			}
		}

		private void OnPress(bool pressed)
		{
			if (pressed)
			{
				MI.throttleAndBrakeAxis = -1f;
				brakeLights.SetActive(true);
			}
			else
			{
				MI.handbrakeAxis = 0f;
				MI.throttleAndBrakeAxis = 0f;
				brakeLights.SetActive(false);
			}
		}
	}
}
