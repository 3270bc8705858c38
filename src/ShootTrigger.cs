using UnityEngine;

public class ShootTrigger : MonoBehaviour {
	public bool isShoot;

	void OnTriggerEnter(Collider other){
		if(isShoot || other.transform.name!="Body")
			return;
		isShoot=true;
		Level3 l3 = FindObjectOfType<Level3>();
		l3.ShootOn();
	}
	public void LevelLoad(){
		isShoot=false;
	}
}
