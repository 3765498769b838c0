/*
 * Drives the in-game menus by toggling panel GameObjects and Time.timeScale. Pausing, level
 * completion and level failure freeze time at 0, while resume, restart, main menu and next-level
 * calls set it back to 1. Button handlers play this object's AudioSource as a click. Unlock
 * progress is kept in PlayerPrefs under LevelsUnlocked, and scenes are loaded by build index.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UIController : MonoBehaviour {

	public GameObject InGameUI;
	public GameObject InGameControls;
	public GameObject PausePanel;
	public GameObject LevelCompleteP;
	public GameObject LevelFailedP;
	public GameObject statsPanel;
	public GameObject briefPanel;
	public GameObject loading;
	public GameObject levelStartPanel;
	public GameObject PauseButton;
	public GameObject blackoutSplash;
	public GameObject minimap;
	/// <summary>
	/// Set while a zoom coroutine runs, so repeated ChangeMinimap presses are ignored until that
	/// zoom finishes.
	/// </summary>
	bool changingMap = false;
	public bool fadeOut = false;
	public int nextlevel;
	public float direction;
	bool minimapZoomed = true;

	void Start(){
		if(fadeOut){
			blackoutSplash.GetComponent<EasyTween>().OpenCloseObjectAnimation();
		}
	}

	void Update(){
	
	}

	public void ShowStats(){
		GetComponent<AudioSource>().Play();
		InGameControls.SetActive(false);
		statsPanel.SetActive(true);
	}

	public void StatsOK(){
		GetComponent<AudioSource>().Play();
		statsPanel.SetActive(false);
		InGameControls.SetActive(true);
	}

	public void HintOk(){
		GetComponent<AudioSource>().Play();
		Time.timeScale = 1;
		briefPanel.SetActive(false);
		InGameUI.SetActive(true);
	}

	public void StartLevel(){
		GetComponent<AudioSource>().Play();
		Time.timeScale = 1;
		InGameUI.SetActive(true);
		StartLevelsub();
	}

	public void StartLevelsub(){
		// Switches to the paused layout and straight back within the same call, so it ends with
		// time running and the in-game UI shown.
		Time.timeScale = 0;
		InGameUI.SetActive(false);
		PausePanel.SetActive(true);
		Time.timeScale = 1;
		InGameUI.SetActive(true);
		PausePanel.SetActive(false);
	}

	public void ChangeMinimap(){
		if(!changingMap){
			changingMap = true;
			if(minimapZoomed){
				StartCoroutine (ZoomOutMinimap ());
			} else {
				StartCoroutine (ZoomInMinimap ());
			}
		}
	}

	IEnumerator ZoomOutMinimap () {
		yield return new WaitForSeconds(0f);
		// Grows the orthographic size by 7 per step; from 150 it takes 50 steps to reach 500,
		// which mirrors the zoom-in loop.
		while(minimap.GetComponent<Camera>().orthographicSize < 500){
			yield return new WaitForSeconds(.0005f);
			minimap.GetComponent<Camera>().orthographicSize+=7;
		}
		minimapZoomed = false;
		changingMap = false;
	}

	IEnumerator ZoomInMinimap () {
		yield return new WaitForSeconds(0f);
		while(minimap.GetComponent<Camera>().orthographicSize > 150){
			yield return new WaitForSeconds(.0005f);
			minimap.GetComponent<Camera>().orthographicSize-=7;
		}
		minimapZoomed = true;
		changingMap = false;
	}

	public void PauseGame(){
		GetComponent<AudioSource>().Play();
		Time.timeScale = 0;
		InGameUI.SetActive(false);
		PausePanel.SetActive(true);
		// The AudioSource on the object named Motorbike3 Mobaile is disabled so it stays silent
		// while paused; ResumeGame enables it again.
		GameObject.Find ("Motorbike3 Mobaile").GetComponent<AudioSource> ().enabled = false;
	}

	public void ResumeGame(){
		GameObject.Find ("Motorbike3 Mobaile").GetComponent<AudioSource> ().enabled = true;
		GetComponent<AudioSource>().Play();
		Time.timeScale = 1;
		InGameUI.SetActive(true);
		PausePanel.SetActive(false);
	}

	public void Restart(){
		loading.SetActive (true);
		GetComponent<AudioSource>().Play();
		// timeScale is global and is not reset by loading a scene, so it is set to 1 before
		// reloading.
		Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevel);
	}
	public void BackToMM(){
		GetComponent<AudioSource>().Play();
		Time.timeScale =1;
		Application.LoadLevel(0);
	}

	public void LoadNextLevel(){
		loading.SetActive (true);
		GetComponent<AudioSource>().Play();
		Time.timeScale = 1;
		// Scene index 7 wraps back to scene 0 rather than loading index 8.
		if(Application.loadedLevel == 7){
		Application.LoadLevel(0);
		} else {
		Application.LoadLevel(Application.loadedLevel + 1);
		}
	}

	public void LevelComlete(){
		// Only raises the unlock count: a stored 3 becomes 4 on finishing scene 3, while finishing
		// scene 2 leaves it at 3.
		if(PlayerPrefs.GetInt("LevelsUnlocked") <= Application.loadedLevel){
			PlayerPrefs.SetInt("LevelsUnlocked",Application.loadedLevel+1);
		}
		Time.timeScale = 0;
		LevelCompleteP.SetActive(true);
		InGameUI.SetActive(false);

	}
	public void LevelFailed(){
		Time.timeScale = 0;
		LevelFailedP.SetActive(true);
		InGameUI.SetActive(false);
	}

}
