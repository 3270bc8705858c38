/*
 * Tracks level 1 state: pillar hits are shown on a counter with a brief warning, and checkpoint
 * passes counted by CheckTrigger feed FinishTrigger's LevelCompl test.
 */
using UnityEngine;

public class Level1 : MonoBehaviour {
	public GameObject tut1;
	public TextMesh currPillar;
	public TextMesh textAlert;
	int pillar;
	int checks;
	int timerShow;
	bool showWarn;
	void Update(){
		if(showWarn){
			// Adds the truncated time scale, so the warning stays up while the game is paused at
			// timeScale 0; at 1 it hides after 91 frames.
			timerShow+=(int)Time.timeScale;
			if(timerShow>90){
				HideWarn();
			}
		}
	}
	void HideWarn(){
		timerShow=0;
		textAlert.renderer.enabled=false;
		showWarn=false;
	}
	public void AddPillar(){
		pillar++;
		textAlert.renderer.enabled=true;
		showWarn=true;
		currPillar.text = pillar.ToString();
		// The third hit crashes the run.
		if(pillar>2){
			MyButtomEvents mbe =FindObjectOfType<MyButtomEvents>();
			mbe.Crash(false);
		}
	}
	public void Check(){
		checks++;
	}
	public bool LevelCompl(){
		if(checks>5){
			return true;
		}
		return false;
	}
	public void LevelLoad(){
		pillar=0;
		currPillar.text = pillar.ToString();
		checks=0;
		CheckTrigger[] cT = FindObjectsOfType<CheckTrigger>();
		for(int i = 0; i < cT.Length;i++){
			cT[i].isCheck=false;
		}
		HideWarn();
		if(PlayerPrefs.GetInt("Tut1",1) ==1){
			Time.timeScale=0;
			tut1.SetActive(true);
			MyButtomEvents.mbe.gameGUI.SetActive(false);
			PlayerPrefs.SetInt("Tut1",0);
		}
	}
}
