/*
 * Each time a Car-tagged collider enters whose grandparent Rigidbody mass is over 1100, lowers
 * opora by downH and plays this object's sound.
 */
using System;
using UnityEngine;

public class bridge1 : MonoBehaviour
{
    public Transform opora;
    public float downH = 0.5f;

    private void Start()
    {
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.transform.tag.Equals("Car") && other.transform.parent.parent.GetComponent<Rigidbody>().mass > 1100f)
        {
            GetComponent<AudioSource>().Play();
            opora.position -= new Vector3(0f, downH, 0f);
        }
    }
}
