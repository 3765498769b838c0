using UnityEngine;
using Xunit;

// One class: the engine stand-in's state is static, so the tests run one at a time.
public class LevelTests {

	[Fact]
	public void LevelFadesInAndItsIntroOpensHalfASecondAfterHintOk () {
		var ui = Program.Scene (3);
		// Time.timeScale is still 0 here, so Engine.Frame adds nothing to Time.time and no delayed
		// coroutine comes due; only the Start methods of active behaviours run.
		Program.RunSecond ();
		Assert.False (ui.blackoutSplash.activeSelf);
		Assert.False (ui.levelStartPanel.activeSelf);
		ui.HintOk ();
		Assert.False (ui.briefPanel.activeSelf);
		Assert.True (ui.InGameUI.activeSelf);
		// At timeScale 1, sixty frames of 1/60 s add one second of scaled time, more than the 0.5
		// s delaySec that Program.Scene gives the intro.
		Program.RunSecond ();
		Assert.True (ui.levelStartPanel.activeSelf);
	}

	[Fact]
	public void StatsPanelOpensAndClosesWithAClickSoundEach () {
		var ui = Program.Scene (3);
		ui.ShowStats ();
		Assert.False (ui.InGameControls.activeSelf);
		Assert.True (ui.statsPanel.activeSelf);
		ui.StatsOK ();
		Assert.True (ui.InGameControls.activeSelf);
		Assert.False (ui.statsPanel.activeSelf);
		// AudioSource.Play only counts up, so 2 means one click sound from ShowStats and one from
		// StatsOK.
		Assert.Equal (2, ui.GetComponent<AudioSource> ().plays);
	}

	[Fact]
	public void PauseStopsTimeAndTheBikeSoundAndResumeUndoesEach () {
		var ui = Program.Scene (3);
		// Find sees only active objects, and Program.Scene creates the bike object active.
		var bikeSound = GameObject.Find ("Motorbike3 Mobaile").GetComponent<AudioSource> ();
		ui.StartLevel ();
		Assert.Equal (1, Time.timeScale);
		Assert.True (ui.InGameUI.activeSelf);
		ui.PauseGame ();
		Assert.Equal (0, Time.timeScale);
		Assert.True (ui.PausePanel.activeSelf);
		Assert.False (bikeSound.enabled);
		ui.ResumeGame ();
		Assert.Equal (1, Time.timeScale);
		Assert.False (ui.PausePanel.activeSelf);
		Assert.True (bikeSound.enabled);
	}

	[Fact]
	public void MinimapZoomsOutOverFramesIgnoresASecondClickAndZoomsBack () {
		var ui = Program.Scene (3);
		var camera = ui.minimap.GetComponent<Camera> ();
		ui.HintOk ();
		ui.ChangeMinimap ();
		Engine.Frame (0.1f);
		Engine.Frame (0.1f);
		// Two frames of 0.1 s take the zoom only part way, so the size must lie strictly between
		// the starting 150 and the full 500.
		Assert.InRange (camera.orthographicSize, 151, 499);
		// A click during the zoom must not turn it back: a second later the size must have reached
		// 500.
		ui.ChangeMinimap ();
		Program.RunSecond ();
		Assert.Equal (500, camera.orthographicSize);
		ui.ChangeMinimap ();
		Program.RunSecond ();
		Assert.Equal (150, camera.orthographicSize);
	}

	[Fact]
	public void LevelCompleteUnlocksTheNextLevelAndNeverLowersIt () {
		// PlayerPrefs outlive Scene, so the count is set first. Completing level 3 must raise it
		// to 4, and completing level 2 afterwards must leave 4 rather than lower it.
		PlayerPrefs.SetInt ("LevelsUnlocked", 2);
		var ui = Program.Scene (3);
		ui.HintOk ();
		ui.LevelComlete ();
		Assert.Equal (4, PlayerPrefs.GetInt ("LevelsUnlocked"));
		Assert.Equal (0, Time.timeScale);
		Assert.True (ui.LevelCompleteP.activeSelf);
		Program.Scene (2).LevelComlete ();
		Assert.Equal (4, PlayerPrefs.GetInt ("LevelsUnlocked"));
	}

	[Fact]
	public void LevelFailedStopsTimeAndShowsItsPanel () {
		var ui = Program.Scene (3);
		ui.HintOk ();
		ui.LevelFailed ();
		Assert.Equal (0, Time.timeScale);
		Assert.True (ui.LevelFailedP.activeSelf);
		Assert.False (ui.InGameUI.activeSelf);
	}

	[Fact]
	public void RestartReloadsNextLevelGoesOnAndBackToMMLoadsTheMenu () {
		var ui = Program.Scene (3);
		ui.Restart ();
		// Restart goes through LoadLevel, which empties the object list, so Find no longer returns
		// the UI object; ui still works as a plain C# object for the calls that follow.
		Assert.Null (GameObject.Find ("UI"));
		Assert.Equal (3, Application.loadedLevel);
		Assert.Equal (1, Time.timeScale);
		ui.LoadNextLevel ();
		Assert.Equal (4, Application.loadedLevel);
		ui.BackToMM ();
		Assert.Equal (0, Application.loadedLevel);
		Program.Scene (7).LoadNextLevel ();
		Assert.Equal (0, Application.loadedLevel);
	}
}
