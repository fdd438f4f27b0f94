/*
 * Toggles a settings overlay: a press, or the Escape key, creates it from the Resources prefab
 * UIsettingsCar, and the next press destroys it.
 */
using System;
using UnityEngine;

public class ButtonSettingsCar : MonoBehaviour
{
    private GameObject UIset;

    public void OnPress(bool d)
    {
        if (d)
        {
            if (UIset == null)
            {
                UIset = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("UIsettingsCar"));
                // Renamed so that CarPitsLowBtn can find and destroy it by the name UISettingsCar.
                UIset.name = "UISettingsCar";
            }
            else
            {
                UnityEngine.Object.Destroy(UIset.gameObject);
            }
        }
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnPress(true);
        }
    }
}
