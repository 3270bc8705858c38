/*
 * Ends a run when the collider named Body reaches the finish. If the current level's LevelCompl is
 * false, the run crashes; otherwise MyButtomEvents.Finish is called and the next level is unlocked
 * in PlayerPrefs.
 */
using UnityEngine;

public class FinishTrigger : MonoBehaviour {
	Level1 l1;
	Level2 l2;
	Level3 l3;
	
	void OnEnable(){
		if(MyButtomEvents.GetLevel()==1)
			l1 = FindObjectOfType<Level1>();
		if(MyButtomEvents.GetLevel()==2)
			l2 = FindObjectOfType<Level2>();
		if(MyButtomEvents.GetLevel()==3)
			l3 = FindObjectOfType<Level3>();
	}
	
	void OnTriggerEnter(Collider other) {
		// Only the collider named Body ends the run.
		if(other.transform.name=="Body"){
			MyButtomEvents mbe =FindObjectOfType<MyButtomEvents>();
			if(MyButtomEvents.GetLevel()==1){
				Level1 l1 = FindObjectOfType<Level1>();
				if(!l1.LevelCompl()){
					mbe.Crash(true);
					return;
				}else if(l1 && l1.LevelCompl()){
					mbe.Finish();
					// LevelUnLock polls this key to open the level 2 button.
					PlayerPrefs.SetInt("Level2",1);
				}
			}
			if(MyButtomEvents.GetLevel()==2){
				Level2 l2 = FindObjectOfType<Level2>();
				if(!l2.LevelCompl()){
					mbe.Crash(true);
					return;
				}else
					if(l2 && l2.LevelCompl()){
							mbe.Finish();
							PlayerPrefs.SetInt("Level3",1);
					}
			}
			if(MyButtomEvents.GetLevel()==3){
				Level3 l3 = FindObjectOfType<Level3>();
				if(!l3.LevelCompl()){
					mbe.Crash(true);
					return;
				}else if(l3 && l3.LevelCompl()){
					mbe.Finish();
				}
			}				


		}
	}
}
