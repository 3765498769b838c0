// The start: does the engine's part for one level: dotnet run -- LEVEL BUTTON...
using System.Reflection;
using UnityEngine;

public static class Program {
	static AudioSource bikeSound;

	static FieldInfo[] objects = typeof (UIController).GetFields ().Where (f => f.FieldType == typeof (GameObject)).ToArray ();

	// Loads the level's UI scene; time stands behind the brief panel until HintOk.
	public static UIController Scene (int level) {
		Application.LoadLevel (level);
		Time.timeScale = 0;
		var ui = new GameObject ("UI");
		ui.AddComponent<AudioSource> ();
		var controller = ui.AddComponent<UIController> ();
		foreach (var field in objects) {
			var o = new GameObject (field.Name);
			o.SetActive ("InGameControls briefPanel blackoutSplash minimap PauseButton".Split (' ').Contains (field.Name));
			field.SetValue (controller, o);
		}
		controller.fadeOut = true;
		controller.blackoutSplash.AddComponent<EasyTween> ();
		controller.minimap.AddComponent<Camera> ().orthographicSize = 150;
		bikeSound = new GameObject ("Motorbike3 Mobaile").AddComponent<AudioSource> ();
		var intro = ui.AddComponent<ActivateOnEnable> ();
		intro.delaySec = 0.5f;
		intro.EasyTweenStart = controller.levelStartPanel.AddComponent<EasyTween> ();
		return controller;
	}

	public static void RunSecond () {
		for (int i = 0; i < 60; i++) {
			Engine.Frame (1f / 60);
		}
	}

	// LEVEL is a build index, each BUTTON a UIController method that a click calls.
	public static void Main (string[] args) {
		UIController controller = null;
		foreach (var arg in args) {
			if (controller == null) {
				controller = Scene (int.Parse (arg));
			} else {
				typeof (UIController).GetMethod (arg).Invoke (controller, null);
			}
			RunSecond ();
			Console.WriteLine ($"{arg}: level {Application.loadedLevel}, timeScale {Time.timeScale}, minimap {controller.minimap.GetComponent<Camera> ().orthographicSize}, LevelsUnlocked {PlayerPrefs.GetInt ("LevelsUnlocked")}, clicks {controller.GetComponent<AudioSource> ().plays}, bike sound {bikeSound.enabled}, shown: {string.Join (" ", objects.Where (f => ((GameObject)f.GetValue (controller)).activeSelf).Select (f => f.Name))}");
		}
	}
}
