/*
 * Runs level 3 with the same countdown, checkpoint and penalty rules as level 2, plus a shooting
 * mode. ShootOn freezes the car, switches the camera and enables the Gun. ShootTarget counts hits,
 * adds 20 seconds for each and leaves the mode on the third, while ShootMissed flashes a notice.
 * Each of the three notices hides itself after 200 fixed steps.
 */
using UnityEngine;

public class Level3 : MonoBehaviour {
	public GameObject tut3;
	public TextMesh textSec;
	public TextMesh textMin;
	public TextMesh textAlert;
	public TextMesh textAdd;
	public TextMesh textMissed;
	public int minute;
	public int sec = 60;
	public ShootTrigger shootZone;
	public Gun gunScr;
	int checks;
	int tickSec;
	int timerShow;
	bool showWarn;
	int timerShowAdd;
	bool showAdd;
	int timerShowMiss;
	bool showMiss;
	int shootTarget;

	void FixedUpdate () {
		if(showWarn){
			timerShow++;
			if(timerShow>200){
				timerShow=0;
				textAlert.renderer.enabled=false;
				showWarn=false;
			}
		}
		if(showAdd){
			timerShowAdd++;
			if(timerShowAdd>200){
				HideAdd();
			}
		}
		if(showMiss){
			timerShowMiss++;
			if(timerShowMiss>200){
				HideMiss();
			}
		}
		tickSec++;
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
	void HideAdd(){
		timerShowAdd=0;
		textAdd.renderer.enabled=false;
		showAdd=false;
	}
	void HideMiss(){
		timerShowMiss = 0;
		textMissed.renderer.enabled=false;
		showMiss=false;
	}
	public void ShootTarget(){
		// The third hit leaves shooting mode before AddTime runs, and from then on ShootOn refuses
		// to reopen it.
		shootTarget++;
		if(shootTarget == 3){
			ShootOff();
		}
		AddTime();
	}
	public void ShootMissed(){
		textMissed.renderer.enabled=true;
		showMiss=true;
	}
	public void ShootOn(){
		// Shooting mode opens only while fewer than three targets have been hit.
		if(shootTarget<3){
			CarUral carU = FindObjectOfType<CarUral>();
			carU.ShootOn();
			SmoothFollowC sfc = FindObjectOfType<SmoothFollowC>();
			sfc.CamSelect("Gun");
			MyButtomEvents.mbe.shootGUI.SetActive(true);
			gunScr.enabled=true;
		}
	}
	public void ShootOff(){
		CarUral carU = FindObjectOfType<CarUral>();
		carU.ShootOff();
		SmoothFollowC sfc = FindObjectOfType<SmoothFollowC>();
		sfc.CamSelect("Level");
		MyButtomEvents.mbe.shootGUI.SetActive(false);
		gunScr.GunOff();
		gunScr.enabled=false;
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
	public void AddTime(){
		textAdd.renderer.enabled=true;
		showAdd=true;
		// Adds 20 seconds one at a time with carry, so 2:50 becomes 3:10.
		for(int i = 0; i < 20; i++){
		sec++;
			if(sec>59){
				sec=0;
				minute++;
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
		// Leaves shooting mode first so the car, camera and GUI return to driving before the
		// reset.
		ShootOff();
		minute = 3;
		textMin.text ="03";
		// sec starts at 60 so the first tick shows 59, matching the text set here.
		sec=60;
		textSec.text="59";
		checks=0;
		shootTarget=0;
		CheckTrigger[] cT = FindObjectsOfType<CheckTrigger>();
		for(int i = 0; i < cT.Length;i++){
			cT[i].isCheck=false;
		}
		shootZone.LevelLoad();
		HideWarn();
		HideAdd();
		HideMiss();
		// The tutorial shows only while the Tut3 key is unset or 1; it pauses time and hides the
		// game GUI, then clears the key.
		if(PlayerPrefs.GetInt("Tut3",1) ==1){
			Time.timeScale=0;
			tut3.SetActive(true);
			MyButtomEvents.mbe.gameGUI.SetActive(false);
			PlayerPrefs.SetInt("Tut3",0);
		}
	}
}
