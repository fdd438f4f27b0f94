/*
 * Maps a three-stop UISlider to gear flags on MI: 0 clears parking and reverse, 0.5 sets reverse,
 * and 1 sets parking, each with a click.
 */
using UnityEngine;

namespace EVP
{
	public class akpp : MonoBehaviour
	{
		public VehicleMobileInput MI;

		private UISlider slider;

		private bool presseded;

		private int i;

		private void Awake()
		{
			this.slider = base.GetComponent<UISlider>();
			EventDelegate.Add(this.slider.onChange, new EventDelegate.Callback(this.mSender1));
		}

		public void mSender1()
		{
			// Values are compared exactly, so any other slider value plays nothing and leaves both
			// flags as they were.
			if (UIProgressBar.current.value == 0f)
			{
				base.GetComponent<AudioSource>().Play();
				this.MI.parking = false;
				this.MI.reverse = false;
			}
			else if (UIProgressBar.current.value == 0.5f)
			{
				base.GetComponent<AudioSource>().Play();
				this.MI.parking = false;
				this.MI.reverse = true;
			}
			else if (UIProgressBar.current.value == 1f)
			{
				base.GetComponent<AudioSource>().Play();
				this.MI.reverse = false;
				this.MI.parking = true;
			}
		}
	}
}
