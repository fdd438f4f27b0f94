// Stand-in for Edy's Vehicle Physics (EVP), a vehicle physics library that can't be had here: the
// members the game's scripts call, holding what they are given. No physics is simulated.
using UnityEngine;

namespace EVP
{
    /// <summary>
    /// The car's controller: it keeps the inputs it is fed; nothing drives the car with them.
    /// </summary>
    public class VehicleController : MonoBehaviour
    {
        public float steerInput;

        public float throttleInput;

        public float brakeInput;

        public float handbrakeInput;
    }

    /// <summary>
    /// The rival's AI driver; the game only switches it off.
    /// </summary>
    public class VehicleRandomInput : MonoBehaviour
    {
    }

    public class VehicleCameraController : MonoBehaviour
    {
        const int views = 3;

        public Transform target;

        /// <summary>
        /// The camera view in use, one of a few.
        /// </summary>
        public int view;

        public void ChangeCam()
        {
            view = (view + 1) % views;
        }

        /// <summary>
        /// Follows the car tagged MainCar.
        /// </summary>
        private void ChangeTarget()
        {
            target = GameObject.FindGameObjectWithTag("MainCar").transform;
        }
    }
}
