/*
 * Accumulates vertical mouse movement times sensitivity into rotationY, held between -7 and 7.
 * This class applies it to no transform.
 */
using UnityEngine;


public class cameraangle: MonoBehaviour
{
	
	public float rotationY = 0F;
	
	public float sensitivity = 2f;

	void Update () {
		
		rotationY += Input.GetAxis("Mouse Y") * sensitivity;
		
		rotationY = ClampAngle (rotationY, -7F, 7F);
	}
	
	public static float ClampAngle (float angle, float min, float max) 
	{
	if (angle < -360F)
		angle += 360F;
	if (angle > 360F)
		angle -= 360F;
		return Mathf.Clamp (angle, min, max);
	}
}
