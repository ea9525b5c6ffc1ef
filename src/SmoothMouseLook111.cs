/*
 * Fires the gun and turns the player's view. Start hands control to the SmoothMouseLook component
 * and disables this one, so this Update runs only while something re-enables it. Each left click
 * plays the shoot animation. When bullets remain, it spawns the projectile prefab at the raycast
 * hit or at the barrel, then calls ReduceBullets. Yaw and pitch come from joystick offsets or from
 * the mouse axes, and the transform eases toward them.
 */
using UnityEngine;
public class SmoothMouseLook111 : MonoBehaviour {

	/// MouseLook rotates the transform based on the mouse delta.
	/// Minimum and Maximum values can be used to constrain the possible rotation
	
	public float sensitivity = 2f;
	[HideInInspector]
	public float sensitivityAmt = 4;
	public float minimumX = -360F;
	public float maximumX = 360F;
	public float minimumY = -85F;
	public float maximumY = 85F;
	public float smoothSpeed = 0.35f;
	[HideInInspector]
	public float rotationX = 0F;
	[HideInInspector]
	public float rotationY = 0F;
	[HideInInspector]
	public float inputY=0;
	public float rotationXtemp = 0;
	public float rotationYtemp = 0;
	
	private Quaternion originalRotation;
	
	[HideInInspector]
	public float recoilX;
	[HideInInspector]
	public float recoilY;
	
	public static int playerhealth = 1000;
	public float SenXMult;
	public float SenYMult;
	public GUIText x;
	public GUIText y;
	public GUIText x1;
	public GUIText y1;
	public static float offsetX;
	public static float offsetY;
	
	public bool MobileControll=false;
	
	private Transform myTransform;
	private GameManager Manager;
	public static Vector2 JoystickAxis;
	
	public GameObject  rocketPrefab ;
	public Transform barrelEnd ;
	public GUITexture button ;
	public GameObject gun;
	
	void Start ()
	{
		GetComponent<SmoothMouseLook>().enabled = true;
		GetComponent<SmoothMouseLook111>().enabled = false;
		Manager=GameObject.Find("GameManager").GetComponent<GameManager>();
		
		// Freezing rotation keeps physics from turning the body while this script sets its
		// rotation.
		if (GetComponent<Rigidbody>())
		    GetComponent<Rigidbody>().freezeRotation = true;
		myTransform = transform;
		originalRotation = myTransform.localRotation;
		// The base orientation takes only the main camera's yaw, with pitch and roll at zero.
		var newRotation = new Vector3(0.0f,Camera.main.transform.eulerAngles.y,0.0f);
		originalRotation.eulerAngles = newRotation;
		// Copies the inspector sensitivity over the default of 4.
		sensitivityAmt = sensitivity;
	}

	void Update () 
	{
		 Debug.DrawRay (barrelEnd.position, barrelEnd.transform.forward * 100, Color.green);

		  if (Input.GetMouseButtonDown (0)) //tap screen fire 
		 {
		 	gun.GetComponent<Animation>().Play("shoot");
				// Requires timeScale to be exactly 1, so paused or slowed time spawns nothing,
				// though the animation still plays.
				if (GameManager.bulletcount > 0 && Time.timeScale == 1)
				{	
				
					RaycastHit hit ;
  
						 // we hit a object
						if (Physics.Raycast (barrelEnd.position, barrelEnd.transform.forward, out hit))
						{
							GameObject Go = Instantiate (rocketPrefab, hit.point, barrelEnd.rotation) as GameObject;
							if (Go)
							{
								Debug.Log ("BulletMove");
							}
						}
						
						 else // if not target any empty space
						{
							Instantiate (rocketPrefab, barrelEnd.position, barrelEnd.rotation);
						}
						GameManager.instance.ReduceBullets();
				}
		 }

		if(Time.timeScale > 0 && Time.smoothDeltaTime > 0)
		{
			// The joystick path scales the static offsets by per-axis multipliers and clamps
			// neither angle.
			if(MobileControll)
			{
			rotationX +=offsetX * sensitivityAmt * SenXMult * Time.timeScale;
			rotationY += offsetY * sensitivityAmt * SenYMult * Time.timeScale;
			}
			else
			{
			rotationX += Input.GetAxisRaw ("Mouse X") * sensitivityAmt * Time.timeScale ;
			rotationY += Input.GetAxisRaw ("Mouse Y") * sensitivityAmt *  Time.timeScale;
			rotationX = ClampAngle (rotationX, minimumX, maximumX);
			rotationY = ClampAngle (rotationY, minimumY, maximumY);
			}
		
			Quaternion xQuaternion = Quaternion.AngleAxis (rotationX, Vector3.up);
			Quaternion yQuaternion = Quaternion.AngleAxis (rotationY, -Vector3.right);
		
			// The blend per frame stays steady: at 60 fps with timeScale 1, 0.35 * (1/60) * 60
			// gives 0.35 each frame.
			myTransform.rotation = Quaternion.Slerp(myTransform.rotation, originalRotation * xQuaternion * yQuaternion,  smoothSpeed  * Time.smoothDeltaTime * 60 / Time.timeScale);//make it framerate friendly
			
			// Rebuilds the rotation from Euler angles with z set to 0, so slerping never leaves
			// any roll.
			myTransform.rotation = Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, 0);
		
		}
	}

	public static float ClampAngle (float angle, float min, float max) 
	{
	// The C# remainder keeps the sign, so 370 becomes 10 and -370 becomes -10, before the clamp to
	// min and max.
	angle = angle%360;
	if ((angle >= -360F) && (angle <= 360F)) 
	{
		if (angle < -360F) {
			angle += 360F;
		}
		if(angle > 360F){
			angle -= 360F;
		}
	}
	return Mathf.Clamp (angle, min, max);
}

}
