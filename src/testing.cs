/*
 * Clicking this object's collider spawns one physics sphere at (0,0,-5) and pushes it along +Y and
 * +Z with force (0,300,300).
 */
using UnityEngine;

public class testing : MonoBehaviour {

	public	Transform sphere;
	public	GameObject bullet;
	void OnMouseDown()
	{
		for(int i =0; i< 1; i++){
			for(int j = 0; j<1; j++){
				GameObject ball = GameObject.CreatePrimitive(PrimitiveType.Sphere);
				ball.AddComponent<Rigidbody>();
				ball.transform.position = new Vector3(0,0,-5);
				ball.GetComponent<Rigidbody>().AddForce(0,300,300);
			}
		}
	}
}
