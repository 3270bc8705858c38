/*
 * A bullet reports a hit on a Target, else a miss, to Level3, then destroys itself.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {
	void OnTriggerEnter(Collider other){
		Level3 l3 = FindObjectOfType<Level3>();
		if(other.transform.name=="Target"){
			l3.ShootTarget();
			other.gameObject.SetActive(false);
		}else{
			l3.ShootMissed();
		}
		Destroy(gameObject);
	}
}
