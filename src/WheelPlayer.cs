/*
 * Spins its object about x: rpm times 6 gives degrees per second.
 */
using UnityEngine;

public class WheelPlayer : MonoBehaviour {
	public void UpdateC(){
		transform.Rotate(GetComponent<WheelCollider>().rpm*6*Time.deltaTime,0,0);
	}
}
