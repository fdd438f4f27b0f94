using System;
using UnityEngine;

namespace EVP
{
	/// <summary>
	/// The car's touch input. The controls set the axes and gears, and every frame while enabled
	/// they are fed to the car's VehicleController.
	/// </summary>
	public class VehicleMobileInput : MonoBehaviour
	{
		public float steerAxis;

		public float throttleAndBrakeAxis;

		public float handbrakeAxis;

		// Tilt steering: the device's tilt steers, and the steering arrows are hidden.
		public bool ACC;

		public bool reverse;

		public bool parking;

		private void Update()
		{
			VehicleController target = base.GetComponent<VehicleController>();
			target.steerInput = this.ACC ? Math.Clamp(Input.acceleration.x, -1f, 1f) : this.steerAxis;
			target.handbrakeInput = this.handbrakeAxis;
			// Above 0 is throttle and below 0 brake; in reverse the throttle drives backwards.
			if (this.parking)
			{
				target.throttleInput = 0f;
				target.brakeInput = 1f;
			}
			else
			{
				float throttle = Math.Max(this.throttleAndBrakeAxis, 0f);
				target.throttleInput = this.reverse ? -throttle : throttle;
				target.brakeInput = Math.Max(-this.throttleAndBrakeAxis, 0f);
			}
		}
	}
}
