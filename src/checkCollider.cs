/*
 * Counts entries by Car-tagged colliders, spawns a copy of UIcheck on each one, and sets checkeded
 * once kolch reaches kolvoToCkeck.
 */
using System;
using System.Collections;
using UnityEngine;

public class checkCollider : MonoBehaviour
{
	public bool checkeded;

	public Transform UIcheck;

	public int kolch = 0;

	public int kolvoToCkeck = 1;

	private void OnTriggerEnter(Collider other)
	{
		if (other.transform.tag.Equals("Car"))
		{
			// The collider switches off on every entry. CheckAnim turns it back on after 10
			// seconds only while checkeded is false, so once the count is reached it stays off.
			base.transform.GetComponent<Collider>().enabled = false;
			this.kolch++;
			if (this.kolch >= this.kolvoToCkeck)
			{
				this.checkeded = true;
			}
			base.StartCoroutine(this.CheckAnim());
		}
	}

	private IEnumerator CheckAnim()
	{
		UnityEngine.Object.Instantiate(this.UIcheck, this.UIcheck.position, this.UIcheck.rotation);
		if (!this.checkeded)
		{
			yield return new WaitForSeconds(10f);
			base.transform.GetComponent<Collider>().enabled = true;
		}
	}
}
