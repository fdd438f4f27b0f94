/*
 * Sets this camera's far clip plane once, in Awake, to the GameManager-tagged object's
 * CameraViewDistance.
 */
using UnityEngine;

public class CameraDista : MonoBehaviour
{
	private GameManag GM;

	private void Awake()
	{
		this.GM = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManag>();
		base.gameObject.GetComponent<Camera>().farClipPlane = this.GM.CameraViewDistance;
	}
}
