/*
 * Flashes a light: on enable the intensity jumps to 8, decays 10% per frame (8, 7.2, 6.48), and
 * the object deactivates after one second.
 */
using UnityEngine;
using System.Collections;

public class LightFx : MonoBehaviour {
	public Light lightFx;
	void OnEnable () {
		lightFx.intensity =8;
		StartCoroutine(Off());
	}
	IEnumerator Off(){
		yield return new WaitForSeconds(1);
		gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		lightFx.intensity = Mathf.Lerp(lightFx.intensity,0,0.1f);
	}
}
