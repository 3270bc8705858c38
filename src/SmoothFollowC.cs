/*
 * Each LateUpdate the camera eases toward the gun pivot or the truck, chosen by CamSelect("Gun"),
 * and copies its angles at once.
 */
using UnityEngine;

public class SmoothFollowC : MonoBehaviour {
	public Transform gunTarget;
	public Transform levelTarget;
	public float damping = 3;
	bool gun;

	public void CamSelect(string cam){
		gun = cam=="Gun";
	}
	void LateUpdate(){
		Transform target = gun ? gunTarget : levelTarget;
		transform.position = Vector3.Lerp(transform.position, target.position, Time.deltaTime*damping);
		transform.eulerAngles = target.eulerAngles;
	}
}
