/*
 * Launches a rocket from the barrel on each Fire1 press, pushing it forward with 2000 and upward
 * with 500 so it travels in an arc; a missing prefab or Rigidbody skips the push.
 */
using UnityEngine;

public class rotate : MonoBehaviour {
    public GameObject rocketPrefab;
    public Transform barrelEnd;
		// Use this for initialization
		void Start () {
	
		}
	
		// Update is called once per frame

		void Update () {
				if (Input.GetButtonDown ("Fire1")) 
				{
			GameObject rocket = Instantiate (rocketPrefab, barrelEnd.position, barrelEnd.rotation) as GameObject;
			Rigidbody shootRocket = rocket != null ? rocket.GetComponent<Rigidbody>() : null;
				
						if (shootRocket != null) {
						shootRocket.AddForce (barrelEnd.forward * 2000);
						shootRocket.AddForce(barrelEnd.up * 500);
						}

				}
		}
}
