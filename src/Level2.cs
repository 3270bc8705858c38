/*
 * Runs level 2's countdown from 3:59 on physics steps, crashes the run when it passes 0:00, and
 * counts checkpoints, of which LevelCompl needs at least 18. Shtraf takes ten seconds off and
 * flashes a warning that FixedUpdate hides after 200 steps.
 */
using UnityEngine;

public class Level2 : MonoBehaviour {
	public GameObject tut2;
	public TextMesh textSec;
	public TextMesh textMin;
	public TextMesh textAlert;
	public int minute;
	public int sec = 60;
	int checks;
	int tickSec;
	int timerShow;
	bool showWarn;

	void FixedUpdate () {
		if(showWarn){
			timerShow++;
			if(timerShow>200){
				HideWarn();
			}
		}
		tickSec++;
		// Every 60 fixed steps one second is taken off. At 0:00 the next tick crashes the run,
		// then wraps to 0:59 with minute held at 0.
		if(tickSec>=60){
			tickSec=0;
			sec--;
			if(minute==0 && sec<0){
				MyButtomEvents mbe =FindObjectOfType<MyButtomEvents>();
				mbe.Crash(false);
			}
			if(sec<0){
				sec=59;
				if(minute>0){
					minute--;
				}
				textMin.text = "0"+minute.ToString();
			}
			if(sec<10){
				textSec.text = "0"+sec.ToString();
			}else{
				textSec.text = sec.ToString();
			}
		}
	}
	void HideWarn(){
		timerShow=0;
		textAlert.renderer.enabled=false;
		showWarn=false;
	}
	public void Check(){
		checks++;
	}
	public bool LevelCompl(){
		if(checks >= 18)
			return true;
		return false;
	}
	public void Shtraf(){
		textAlert.renderer.enabled=true;
		showWarn=true;
		// Seconds are removed one at a time so the minute borrow works: from 1:05, the sixth step
		// wraps to 0:59 and the result is 0:55.
		for(int i = 0; i < 10; i++){
		sec--;
			if(sec<0){
				sec=59;
				minute--;
				if(minute<0){
					MyButtomEvents mbe =FindObjectOfType<MyButtomEvents>();
					mbe.Crash(false);
				}
				textMin.text = "0"+minute.ToString();
			}
			if(sec<10){
				textSec.text = "0"+sec.ToString();
			}else{
				textSec.text = sec.ToString();
			}
		}
	}
	public void LevelLoad(){
		minute = 3;
		textMin.text ="03";
		sec=60;
		textSec.text="59";
		checks=0;
		CheckTrigger[] cT = FindObjectsOfType<CheckTrigger>();
		for(int i = 0; i < cT.Length;i++){
			cT[i].isCheck=false;
		}
		HideWarn();
		if(PlayerPrefs.GetInt("Tut2",1) ==1){
			Time.timeScale=0;
			tut2.SetActive(true);
			MyButtomEvents.mbe.gameGUI.SetActive(false);
			PlayerPrefs.SetInt("Tut2",0);
		}
	}
}
