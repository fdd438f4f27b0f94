/*
 * On press (d true), plays soundBman's AudioSource if one is assigned, then opens a fixed URL;
 * release does nothing.
 */
using UnityEngine;

public class FullVer : MonoBehaviour {
	
    public GameObject soundBman;

	void Start()
	{
	}

	void OnPress(bool d)
	{
		if (d)
		{
            if (soundBman)
            {
                soundBman.GetComponent<AudioSource>().Play();
            }
            Application.OpenURL("market://details?id=com.misatra.ikmkpro");
		}
	}
}
