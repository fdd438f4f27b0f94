/*
 * Each frame moves this transform toward follower with SmoothDamp, using a 0.05 s smooth time and
 * keeping velocity between frames, and turns it by the fraction speed of the remaining rotation.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class follow : MonoBehaviour {

	public Transform follower;
    private Transform _trans;	
    private Vector3 velocity = Vector3.zero;
    public float speed = 0.1f;
    public float speed2 = 0.5f;


    void Start()
    {
        _trans = transform;
    }

    void Update()
    {

       
        _trans.position = Vector3.SmoothDamp(_trans.position, follower.position, ref velocity, 0.05f);
        _trans.rotation = Quaternion.Lerp(_trans.rotation, follower.rotation, speed);
    }
}
