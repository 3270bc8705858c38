/*
 * Counts a checkpoint once: the first trigger entry calls Check on the current level's script, and
 * that level's LevelLoad clears isCheck to rearm it.
 */
using UnityEngine;

public class CheckTrigger : MonoBehaviour {
	public bool isCheck;

	void OnTriggerEnter(){
		if(isCheck)
			return;
		isCheck=true;
		if(MyButtomEvents.GetLevel()==1){
			Level1 l1 = FindObjectOfType<Level1>();
			l1.Check();
		}if(MyButtomEvents.GetLevel()==2){
			Level2 l2 = FindObjectOfType<Level2>();
			l2.Check();
		}if(MyButtomEvents.GetLevel()==3){
			Level3 l3 = FindObjectOfType<Level3>();
			l3.Check();
		}
	}
}
