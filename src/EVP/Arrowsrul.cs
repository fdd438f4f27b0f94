/*
 * Steering buttons that set MI.steerAxis to -1 when the object's name contains Left and to 1 when
 * it contains Right. They set it back to 0 on release or when a drag leaves the button. Enabling a
 * Left button hides pedalLeft and shows pedalRight, and disabling any of these buttons reverses
 * that.
 */
using System;
using UnityEngine;

namespace EVP
{
	public class Arrowsrul : MonoBehaviour
	{
		public VehicleMobileInput MI;

		public GameObject pedalLeft;

		public GameObject pedalRight;

		private void OnEnable()
		{
			if (base.name.Equals("RulLeft"))
			{
				GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManag>().RulLeft = base.gameObject;
			}
			if (base.name.Contains("Left"))
			{
				if (pedalLeft)
				{
					pedalLeft.SetActive(false);
				}
				if (pedalRight)
				{
					pedalRight.SetActive(true);
				}
				// With ACC stored as 0, sets MI.ACC and turns this button off at once, which runs
				// OnDisable and swaps the pedals straight back.
				if (PlayerPrefs.GetInt("ACC") == 0)
				{
					MI.ACC = true;
					base.gameObject.SetActive(false);
				}
				else
				{
					MI.ACC = false;
				}
			}
		}

		private void OnDisable()
		{
			if (pedalLeft)
			{
				pedalLeft.SetActive(true);
			}
			if (pedalRight)
			{
				pedalRight.SetActive(false);
			}
		}

		private void OnPress(bool pressed)
		{
			if (pressed)
			{
				if (base.name.Contains("Left"))
				{
					MI.steerAxis = -1f;
				}
				else if (base.name.Contains("Right"))
				{
					MI.steerAxis = 1f;
				}
			}
			else if (base.name.Contains("Left"))
			{
				MI.steerAxis = 0f;
			}
			else if (base.name.Contains("Right"))
			{
				MI.steerAxis = 0f;
			}
		}

		private void OnDragOver()
		{
			if (base.name.Contains("Left"))
			{
				MI.steerAxis = -1f;
			}
			else if (base.name.Contains("Right"))
			{
				MI.steerAxis = 1f;
			}
		}

		private void OnDragOut()
		{
			if (base.name.Contains("Left"))
			{
				MI.steerAxis = 0f;
			}
			else if (base.name.Contains("Right"))
			{
				MI.steerAxis = 0f;
			}
		}
	}
}
