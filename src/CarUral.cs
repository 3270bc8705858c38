/*
 * Drives a wheeled vehicle from the shared joystick input in MyButtomEvents.JoyXY. Throttle
 * becomes motor torque on each WheelCollider and steering turns the body directly, while speed
 * drives track-texture scrolling, wheel spin and engine audio. Outside callers use StartGame,
 * StopGame, ShootOn and ShootOff to switch the rigidbody between kinematic and simulated; while
 * shoot is set, Update only mutes the audio. Start must run before these calls, because it caches
 * the rigidbody, audio source and start pose they use.
 */
using UnityEngine;

public class CarUral : MonoBehaviour {
	public WheelCollider[] wC;
	public float torq = 30;
	public float angWheel = 36;
	float speed;
	public Vector3 mass;
	Rigidbody rigi;
	AudioSource audioS;
	WheelPlayer[] wheelPlayers;
	float steerA;
	public Material trackLMat;
	public Material trackRMat;	
	public Transform wheelL;
	public Transform wheelR;
	public Transform targetLevel;
	public GameObject fx;

	Vector3 vPosStart;
	Vector3 vRotStart;
	Transform myTr;
	public float speedLimit=40;
	float speedHelper = 1;
	bool shoot;

	/// <summary>
	/// Caches the spawn pose so StopGame and a level 1 StartGame can return here, and collects the
	/// WheelPlayer objects once for Update to drive each frame.
	/// </summary>
	void Start () {
		audioS = audio;
		myTr = transform;
		rigi = rigidbody;
		rigi.centerOfMass = mass;
		vPosStart = transform.position;
		vRotStart = transform.eulerAngles;
		wheelPlayers = FindObjectsOfType<WheelPlayer>();
	}

	/// <summary>
	/// Level 1 restarts at the cached start pose and other levels at targetLevel; torque and both
	/// velocities are zeroed so no momentum carries over.
	/// </summary>
	public void StartGame(){
		audioS.enabled=true;
		rigi.isKinematic=false;
		if(!rigi.isKinematic){
			if(MyButtomEvents.GetLevel()==1){
				transform.position = vPosStart;
				transform.eulerAngles=vRotStart;
			}else{
				transform.position = targetLevel.position;
				transform.eulerAngles=targetLevel.eulerAngles;
			}
		}
		for(int i = 0; i<wC.Length; i++){
			wC[i].motorTorque=0;
		}
		rigi.velocity=Vector3.zero;
		rigi.angularVelocity=Vector3.zero;
	}
	public void ShootOn(){
		// Repeat calls are ignored until ShootOff clears the flag.
		if(shoot)
			return;
		shoot=true;
		for(int i = 0; i<wC.Length; i++){
			wC[i].motorTorque=0;
		}
		rigi.velocity=Vector3.zero;
		rigi.angularVelocity=Vector3.zero;
		rigi.isKinematic=true;
	}
	public void ShootOff(){
		rigi.isKinematic=false;
		shoot=false;
	}
	public void StopGame(){
		audioS.enabled=false;
		rigi.isKinematic=true;
		transform.position = vPosStart;
		transform.eulerAngles=vRotStart;
	}
	public float addTorq;
	float aPitch;
	public float gaz;
	Vector2 vOffsetL;
	Vector2 vOffsetR;
	// Update is called once per frame
	void Update () {
		if(shoot){
			audioS.volume =0;
			return;
		}
		// Meters per second times 3.6 gives km/h.
		speed = rigi.velocity.magnitude*3.6f;
		if(MyButtomEvents.JoyXY().y>0){
			// Example: at 70 km/h with no steering and timeScale 1, k is 0.1, so the track texture
			// shifts by 0.1 each frame and each wheel turns 70 degrees.
			float k = (speed/700+MyButtomEvents.JoyXY().x/100)*Time.timeScale;
			vOffsetL.x += k;
			trackLMat.SetTextureOffset("_MainTex", vOffsetL);	
			float k2 = (speed/700+MyButtomEvents.JoyXY().x/100)*Time.timeScale;
			vOffsetR.x += k2;
			trackRMat.SetTextureOffset("_MainTex", vOffsetR);	
			
			wheelL.Rotate(k*700,0,0,Space.Self);
			wheelR.Rotate(k2*700,0,0,Space.Self);
		}else{
			float k = (-speed/700-MyButtomEvents.JoyXY().x/100)*Time.timeScale;
			vOffsetL.x += k;
			trackLMat.SetTextureOffset("_MainTex", vOffsetL);
			float k2 = (-speed/700-MyButtomEvents.JoyXY().x/100)*Time.timeScale;
			vOffsetR.x += k2;
			trackRMat.SetTextureOffset("_MainTex", vOffsetR);
			wheelL.Rotate(k*700,0,0,Space.Self);
			wheelR.Rotate(k2*700,0,0,Space.Self);
		}
		aPitch = 0.7f+speed/80;
		audioS.pitch = aPitch;
		audioS.volume = speed*0.5f*Time.timeScale;
		
		// gaz eases toward the throttle axis, closing the gap by a deltaTime fraction each frame,
		// so torque builds gradually rather than jumping.
		gaz = Mathf.Lerp(gaz, MyButtomEvents.JoyXY().y,Time.deltaTime);
		for(int i = 0; i<wC.Length; i++){
			wC[i].motorTorque=((addTorq)+torq)*gaz;
		}
		myTr.Rotate(0,MyButtomEvents.JoyXY().x/2,0);
		for(int i = 0; i < wheelPlayers.Length; i++){
			wheelPlayers[i].UpdateC();
		}
	}
}
