/*
 * Polls PlayerPrefs about once a second; once FinishTrigger has set a level's key, it enables that
 * level's button collider and hides its lock sprite.
 */
using UnityEngine;

public class LevelUnLock : MonoBehaviour {
	public BoxCollider col2;
	public BoxCollider col3;
	public SpriteRenderer spriteLock2;
	public SpriteRenderer spriteLock3;
	float timeCheck;
	void Update () {
		if(Time.time-timeCheck>1){
			timeCheck = Time.time;
			if(PlayerPrefs.GetInt("Level2",0)==1){
				col2.enabled=true;
				spriteLock2.enabled=false;
			}
			if(PlayerPrefs.GetInt("Level3",0)==1){
				col3.enabled=true;
				spriteLock3.enabled=false;
			}
		}
	}
}
