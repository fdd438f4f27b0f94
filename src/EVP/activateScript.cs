/*
 * Uses a coroutine to enable the db DashBoard component two seconds after this object's Start.
 */
using System.Collections;
using UnityEngine;


namespace EVP
{
    public class activateScript : MonoBehaviour
    {
        public DashBoard db;

        private void Start()
        {
            StartCoroutine(Wait());
        }

        IEnumerator Wait()
        {
            yield return new WaitForSeconds(2);
            db.enabled = true;
        }
        
    }
}
