/*
 * Steers the object with the Horizontal and Vertical input axes, clamping its rotation to a narrow
 * range.
 */
using UnityEngine;


[AddComponentMenu("Camera-Control/test")]
public class test : MonoBehaviour {

	public GameObject rocketPrefab;
	public Transform barrelEnd;
	public GUITexture shootbutton;
	public GameObject gun;
	GameObject gamemanager;
	GameObject cam ;
	
	public GUITexture righttouchpad;
	float rotationX =0F;
	
	[HideInInspector]
	public float rotationY = 0F;
	
	public static float offsetY;
	public static float offsetX = 0;
	public float SenXMult;
	public float SenYMult;
	Quaternion originalRotation;
	Transform myTransform;
	bool onpress;
	float ydiff;
	float inity;
	float xdiff;
	float initx;
	float dummyx;
	float dummyy;
	public static bool missionclicked;
	public float sensitivity = 4f;
	[HideInInspector]
	public float sensitivityAmt = 4f;
	public float minimumX = -360F;
	public float maximumX = 360F;
	public float minimumY = -85F;
	private float maximumY = 85F;
	public float smoothSpeed = 0.35F;

	float offset=1;
	Vector3 speed= new Vector3(0,1,0);
	float offset1=1;
	
	void Awake(){
		gamemanager=GameObject.Find("GameManager");

	}
	
	void Start ()
	{
		myTransform = transform;
		
	}
	
	void Update ()
	{
		// A new one-second delayed call is scheduled every frame, so after the first second
		// waiting runs about once per frame, each call a second behind the frame that queued it.
		Invoke("waiting", 1);
	}
	
	public static float ClampAngle (float angle, float min, float max) {
		angle = angle % 360;
		if ((angle >= -360F) && (angle <= 360F)) {
			if (angle < -360F) {
				angle += 360F;
			}
			if (angle > 360F) {
				angle -= 360F;
			}			
		}
		return Mathf.Clamp (angle, min, max);
	}
	void waiting(){
		// Horizontal drives the X angle at 50 degrees per second and Vertical drives the Y angle
		// at 20; with the axis at 1 and a 0.02 s frame, X rises by 1 degree.
		rotationX +=Input.GetAxis ("Horizontal") * 50 * Time.deltaTime;		
		rotationY +=Input.GetAxis ("Vertical")  * 20 * Time.deltaTime;
			// X stays within -30..30 and Y within -45..45.
			rotationX = ClampAngle (rotationX, -30F, 30F);
			rotationY = ClampAngle (rotationY, -45F, 45F);
			transform.eulerAngles = new Vector3(rotationX,rotationY,0);
	}

	void OnGUI() {
		
	}
}
