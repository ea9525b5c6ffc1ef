/*
 * Turns the object by touch drags anywhere except the shoot button, and fires from the screen
 * centre when that button is first pressed. Awake and Start look up the crosshair, shoot button,
 * touchpad and GameManager by name and seed the yaw from the main camera. Each Update then
 * accumulates drag offsets, applies them to pitch and yaw, clamps both and writes the result as
 * the rotation. Input is read only while missionclicked is set and Time.timeScale is not 0.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Mouse Look")]
public class SmoothMouseLook : MonoBehaviour {
	public GUITexture t1;
	public GameObject rocketPrefab;
	public Transform barrelEnd;
	public GUITexture shootbutton;
	public GameObject gun;
	GameObject gamemanager;
	GameObject cam ;
	
	public GUITexture righttouchpad;
	float rotationX = 0F;
	
	[HideInInspector]
	public float rotationY = 0F;
	
	public static float offsetY;
	public static float offsetX = 0;
	public float SenXMult;
	public float SenYMult;
	public float sensitivity = 4f;
	[HideInInspector]
	public float sensitivityAmt = 4f;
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
	public float minimumX = -360F;
	public float maximumX = 360F;
	public float minimumY = -85F;
	public float maximumY = 85F;
	public float smoothSpeed = 0.35F;
	float offset=1;
	Vector3 speed= new Vector3(0,1,0);
	float offset1=1;
	void Awake(){
		rotationY = Camera.main.transform.eulerAngles.y;
		t1 = GameObject.Find("dummy").GetComponent<GUITexture>();
		gamemanager=GameObject.Find("GameManager");
	}
	void Start ()
	{
		// The crosshair is a square 5% of the screen width, centred on its anchor by the negative
		// half-size offset; at 1920 wide that is 96 px placed at -48,-48.
		t1.pixelInset = new Rect(-Screen.width*0.025f , -Screen.width*0.025f , Screen.width*0.05f , Screen.width*0.05f);
		shootbutton = GameObject.Find("shoot-button").GetComponent<GUITexture>();
		righttouchpad = GameObject.Find("touchpad").GetComponent<GUITexture>();
		missionclicked=true;
		offset=0;
		offset1=0;
		cam = GameObject.Find("Main Camera");
			if (GetComponent<Rigidbody>())
			GetComponent<Rigidbody>().freezeRotation = true;
		myTransform = transform;
		originalRotation = myTransform.localRotation;
		print(originalRotation);
		Vector3 newrot  = new Vector3(0,Camera.main.transform.eulerAngles.y,0);
		originalRotation.eulerAngles = newrot;
		sensitivityAmt = sensitivity;
		
	}

	void Update ()
	{
		LookAndFire();
	}
	/// <summary>
	/// C# % keeps the sign of the angle, so -370 becomes -10 and 400 becomes 40 before the clamp to
	/// min..max.
	/// </summary>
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
	void LookAndFire(){

		float xnow = Screen.width/2;
		float ynow = Screen.height/2;
			// Rockets spawn at the origin of the ray through the screen centre, with the main
			// camera's rotation.
			Ray ray = Camera.main.ScreenPointToRay(new Vector3(xnow,ynow,0f));
		if(Time.timeScale != 0 && missionclicked) {
			foreach (Touch touch in Input.touches) 
			{
				if(!shootbutton.GetScreenRect().Contains(touch.position))
					{
						if (touch.phase == TouchPhase.Began) 
						{	
							onpress=true;
							inity = touch.position.y;
							initx =touch.position.x;
						}
						if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary) 
						{	
							if((touch.deltaPosition.y>0) || (touch.deltaPosition.y<0) || (touch.deltaPosition.x>0) || (touch.deltaPosition.x<0)) 
							{					
								if(onpress){
									// Each step uses the difference from the previous frame's
									// position and then rebases to it, so the turn tracks only
									// that frame's motion: a 50 px move to the right gives offset1
									// of 10 degrees.
									xdiff  = touch.position.x - initx;
									initx = touch.position.x;			
									ydiff = touch.position.y - inity;
									inity = touch.position.y;	
									offset=ydiff*0.2f;
									offset1=xdiff*0.2f;				
								}
							}
							else{
								offset=ydiff*0;
								offset1=xdiff*0;
							}
					
						}
						// Lifting the finger zeroes both offsets; without this the last offsets
						// would keep being applied in later frames.
						if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
							onpress=false;
							offset=0;
							offset1=0;
						}
					}
				{
				if(shootbutton.GetScreenRect().Contains(touch.position))
				{
					if(touch.phase == TouchPhase.Began){
						SoundController.Static.playgunshot();
						gun.GetComponent<Animation>().Play("shoot");
						if(GameManager.bulletcount > 0){
									

							if(Time.timeScale == 1){
								GameObject shootRocket = Instantiate(rocketPrefab, ray.origin, Camera.main.transform.rotation) as GameObject;
								if (shootRocket){
									GameManager.instance.ReduceBullets ();
								}
							}
						}
					}
				}
				}
				
			}
			transform.localEulerAngles += new Vector3(offset,offset1,0);
			// Subtracting the vertical offset means an upward drag lowers the X angle, which in
			// Unity tilts the view up.
			rotationX -=offset;
			rotationY +=offset1;
			// Pitch stays within minimumY..maximumY and yaw within minimumX..maximumX. The line after
			// the clamps sets the final rotation from these.
			rotationX = ClampAngle (rotationX, minimumY, maximumY);
			rotationY = ClampAngle (rotationY, minimumX, maximumX);
			transform.eulerAngles = new Vector3(rotationX,rotationY,0);
		}
	}
}
