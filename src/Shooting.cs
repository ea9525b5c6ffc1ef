/*
 * Fires a rocket from the barrel while a touch lies on the shoot button, bullets remain and time
 * runs at normal speed. It then defers the bullet decrement and a "Check" message to the object
 * named GameManager.
 */
using UnityEngine;


public class Shooting : MonoBehaviour {

	public GameObject rocketPrefab;
	public Transform barrelEnd;
	public GUITexture button;
	public GameObject Lfail;
	public GameObject Lcamplte;
	public static bool TempBool;
	GameObject gamemanager;
	public GameObject gun;
	void Awake(){
		
		gamemanager=GameObject.Find("GameManager");
	}


	// Use this for initialization
	void Start () {

	}


	void Update () {

		if (Input.GetMouseButtonDown(0)){
						if (Input.touchCount > 0) {
								for (int i = 0; i < Input.touchCount; i++) {
										GameObject shootRocket;
										if (button.GetScreenRect().Contains (Input.GetTouch (i).position)) {
												gun.GetComponent<Animation>().Play("shoot");
												// With no bullets the shoot animation still plays,
												// but TempBool is cleared.
												if (GameManager.bulletcount > 0) {
														if (Time.timeScale == 1) {
																shootRocket = Instantiate (rocketPrefab, barrelEnd.position, barrelEnd.rotation)as GameObject;
																if (shootRocket) {
																		shootRocket.GetComponent<Rigidbody> ().AddForce (barrelEnd.forward * 20000);
																		TempBool = true;
																	}
																
																
																// Invoke with zero delay runs Check later rather
																// than inline, and it is scheduled even if
																// Instantiate returned nothing.
																Invoke ("Check", 0);
															}
													} else {
														TempBool =false;
														}
											}
									}
							}
					}
	}
	void Check(){
		
		GameManager.instance.ReduceBullets ();
		gamemanager.SendMessage ("Check");
		
	}

}
