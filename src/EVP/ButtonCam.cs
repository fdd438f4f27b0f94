/*
 * On each press, looks up the MainCamera-tagged object's VehicleCameraController again and calls
 * ChangeCam on it.
 */
using UnityEngine;

namespace EVP
{
	public class ButtonCam : MonoBehaviour
	{
		private VehicleCameraController cam;

		private void Start()
		{
		}

		private void OnPress(bool d)
		{
			if (d)
			{
				cam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<VehicleCameraController>();
				cam.ChangeCam();
			}
		}
	}
}
