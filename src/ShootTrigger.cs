/*
 * The truck's first Body entry turns the level 3 shooting on; LevelLoad re-arms the zone and shows
 * all targets again.
 */
using UnityEngine;

public class ShootTrigger : MonoBehaviour {
	public bool isShoot;
	public GameObject[] targets;

	void OnTriggerEnter(Collider other){
		if(isShoot || other.transform.name!="Body")
			return;
		isShoot=true;
		Level3 l3 = FindObjectOfType<Level3>();
		l3.ShootOn();
	}
	public void LevelLoad(){
		isShoot=false;
		for(int i = 0; i < targets.Length; i++){
			targets[i].SetActive(true);
		}
	}
}
