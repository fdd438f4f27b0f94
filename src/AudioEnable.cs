/*
 * Waits one second after the scene starts, then sets this object's AudioSource volume to 0.5.
 */
using System.Collections;
using UnityEngine;

public class AudioEnable : MonoBehaviour
{
	private void Start()
	{
		base.StartCoroutine(RaiseVolume(1f));
	}

	private IEnumerator RaiseVolume(float waitingTime)
	{
		yield return new WaitForSeconds(1f);
		base.gameObject.GetComponent<AudioSource>().volume = 0.5f;
	}
}
