/*
 * Aims and fires the turret in level 3's shooting mode. While enabled, Update turns the barrel
 * pivot and base from the joystick, Fire launches a bullet, and GunOff restores the angles
 * captured in Start.
 */
using UnityEngine;

public class Gun : MonoBehaviour {
	public GameObject prefBullet;
	public Transform  pointSpawn;
	public AudioClip  gunSound;
	public GameObject fxGun;
	public Transform  mainPivot;
	public Transform  myTr;
	public float        bulletSpeed = 1000.0f;
	static Gun			gun;
	Vector3				vBashStart;
	Vector3				vGunStart;
	int					tick;
	public bool			fire;
	// Use this for initialization
	void Start () {
		myTr = transform;
		vBashStart=myTr.localEulerAngles;
		vGunStart = mainPivot.localEulerAngles;
		gun = this;
	}
	public void GunOff(){
		myTr.localEulerAngles = vBashStart;
		mainPivot.localEulerAngles = vGunStart;
	}
	// Update is called once per frame
	void Update () {
		mainPivot.Rotate(-MyButtomEvents.JoyXY().y/6,0,0,Space.Self);
		myTr.Rotate(0,0,MyButtomEvents.JoyXY().x/5,Space.Self);
	}

	public void Fire(){
		audio.PlayOneShot(gunSound);
		fxGun.SetActive(true);
		GameObject bulletHandler = Instantiate(prefBullet, pointSpawn.position, Quaternion.identity) as GameObject;
		// Parenting to the spawn point and zeroing the local angles gives the bullet the spawn
		// point's orientation before it is released into world space.
		bulletHandler.transform.parent = pointSpawn;
		bulletHandler.transform.localEulerAngles = Vector3.zero;
		bulletHandler.transform.parent=null;
		bulletHandler.rigidbody.AddForce(pointSpawn.TransformDirection(Vector3.forward) * bulletSpeed);	
		Destroy(bulletHandler,4);
	}
}
