/*
 * When a Car-tagged collider enters this trigger, activates the finish object and deactivates the
 * start object.
 */
using System;
using UnityEngine;

public class ChangeStartFinish : MonoBehaviour
{
	public GameObject start;

	public GameObject finish;
	
	private void OnTriggerEnter(Collider other)
	{
		if (other.transform.tag.Equals("Car"))
		{
			this.finish.SetActive(true);
			this.start.SetActive(false);
		}
	}
}
