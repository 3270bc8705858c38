/*
 * Handles clickable buttons by object name and the end-of-run screens, sharing one static instance
 * mbe, the one with menuGUI set, for every screen and course. A LevelN click stores N in the
 * static level, shows that course, starts the truck and sends LevelLoad; Menu stops the truck and
 * returns to the menu.
 */
using UnityEngine;

public class MyButtomEvents : MonoBehaviour {
	public static MyButtomEvents mbe;
	public GameObject menuGUI;
	public GameObject gameGUI;
	public GameObject shootGUI;
	public GameObject crashGUI;
	public GameObject finishGUI;
	public GameObject[] levels;
	public TextMesh crashText;
	static int level;

	void Awake(){
		if(menuGUI)
			mbe = this;
	}
	public static int GetLevel(){
		return level;
	}
	public static Vector2 JoyXY(){
		return new Vector2(Input.GetAxis("Horizontal"),Input.GetAxis("Vertical"));
	}
	void OnMouseUpAsButton(){
		if(name.StartsWith("Level")){
			// The digits after "Level" give the number: Level3 yields 3.
			level = int.Parse(name.Substring(5));
			ShowLevel(level);
			mbe.menuGUI.SetActive(false);
			mbe.gameGUI.SetActive(true);
			Time.timeScale=1;
			FindObjectOfType<CarUral>().StartGame();
			mbe.levels[level-1].SendMessage("LevelLoad");
		}
		if(name=="Tut"){
			gameObject.SetActive(false);
			Time.timeScale=1;
			mbe.gameGUI.SetActive(true);
		}
		if(name=="Fire"){
			FindObjectOfType<Level3>().gunScr.Fire();
		}
		if(name=="Menu"){
			Time.timeScale=1;
			FindObjectOfType<CarUral>().StopGame();
			ShowLevel(0);
			mbe.crashGUI.SetActive(false);
			mbe.finishGUI.SetActive(false);
			mbe.menuGUI.SetActive(true);
		}
	}
	void ShowLevel(int n){
		for(int i = 0; i < mbe.levels.Length; i++){
			mbe.levels[i].SetActive(i==n-1);
		}
	}
	public void Crash(bool missed){
		if(missed){
			mbe.crashText.text = "Checkpoints missed";
		}else{
			mbe.crashText.text = "Crashed or out of time";
		}
		EndRun(mbe.crashGUI);
	}
	public void Finish(){
		EndRun(mbe.finishGUI);
	}
	/// <summary>
	/// Crash and Finish both end here: time freezes at scale 0 and the result screen replaces the
	/// game screens.
	/// </summary>
	void EndRun(GameObject screen){
		Time.timeScale=0;
		mbe.gameGUI.SetActive(false);
		mbe.shootGUI.SetActive(false);
		screen.SetActive(true);
	}
}
