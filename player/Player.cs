// The player: does the host's part of Unity for the game's scripts. It lays out the build's four scenes with the
// real scripts, fills their public fields as the scene files would, runs the frame loop on the engine stand-in and
// turns the commands typed on standard input into taps and contacts, printing the scene after each one.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Player {

	public const float frame = 0.125f;
	/// <summary>
	/// Outside every laid-out rect, which start at 10, so no button is pressed.
	/// </summary>
	static Vector3 noTap = new Vector3 (-1, -1, 0);
	static Dictionary<string, Rect> rects = new Dictionary<string, Rect> ();
	static int objects;

	public static void Main () {
		Console.WriteLine (Start ());
		string command;
		// Stops at the end of input or once a script has called Application.Quit.
		while (!Engine.quit && (command = Console.ReadLine ()) != null)
			Console.WriteLine (Run (command));
	}

	public static string Start () {
		Engine.Boot (new string[] { "Loading", "HomeMenu", "SelectLevel", "Levels" }, LayOut);
		return Show ();
	}

	// tap <rect field>, wait <seconds>, collide <tag>, trigger <tag>
	public static string Run (string command) {
		string[] words = command.Split (' ');
		string word = words.Length > 1 ? words[1] : "";
		if (words[0] == "tap") {
			// An unknown or missing name leaves a zero rect, so the tap lands at (0, 0) and hits
			// nothing.
			rects.TryGetValue (word, out Rect rect);
			Engine.Frame (frame, new Vector3 (rect.x + rect.width / 2, rect.y + rect.height / 2, 0));
		} else if (words[0] == "wait") {
			// Runs frames of at most 0.125 s, so 0.3 runs as 0.125, 0.125 and 0.05. A missing or
			// bad number makes float.Parse throw.
			for (float left = float.Parse (word, CultureInfo.InvariantCulture); left > 0; left -= frame)
				Engine.Frame (Math.Min (frame, left), noTap);
		} else if (words[0] == "collide") {
			Engine.Send ("OnCollisionEnter", new Collision { gameObject = Tagged (word) });
			Engine.Frame (frame, noTap);
		} else if (words[0] == "trigger") {
			Engine.Send ("OnTriggerEnter", new Collider { gameObject = Tagged (word) });
			Engine.Frame (frame, noTap);
		}
		return Show ();
	}

	static string Show () {
		// A zero-length frame starts a just-loaded scene and redraws the GUI before it is listed.
		Engine.Frame (0, noTap);
		return Application.loadedLevelName + " volume=" + AudioListener.volume + " timeScale=" + Time.timeScale + ": " + string.Join (", ", Engine.drawn);
	}

	static GameObject Tagged (string tag) {
		GameObject contact = new GameObject (tag);
		contact.tag = tag;
		return contact;
	}

	static void LayOut (string scene) {
		if (scene == "Loading")
			Fill (new GameObject ("Loading").AddComponent<LoadingScript> ());
		else if (scene == "HomeMenu")
			Fill (new GameObject ("HomeMenu").AddComponent<HomeMenuScript> ());
		else if (scene == "SelectLevel")
			Fill (new GameObject ("SelectLevel").AddComponent<LevelSelectionScript> ());
		else {
			GameObject car = new GameObject ("Car");
			Fill (car.AddComponent<LvlManager> ());
			Fill (car.AddComponent<OnRoadOrNot> ());
			Fill (car.AddComponent<TouchingRoad> ());
			Fill (new GameObject ("OuterBoundary").AddComponent<OuterBoundary> ());
			Fill (new GameObject ("PausePanel").AddComponent<PausePanelScript> ());
		}
	}

	// What a scene file holds: an object of its own for each game object field, each at a place of its own (the drums
	// wait inactive), a style named after each style field, one rect per field name, the terrain, a blank texture.
	static void Fill (MonoBehaviour script) {
		foreach (FieldInfo field in script.GetType ().GetFields ()) {
			if (field.FieldType == typeof (GameObject)) {
				GameObject gameObject = new GameObject (field.Name);
				objects++;
				// A running count across every scene gives each object a place and rotation of its
				// own.
				gameObject.transform.position = new Vector3 (objects, 0, 0);
				gameObject.transform.rotation = new Quaternion (0, objects, 0, 1);
				gameObject.SetActive (!field.Name.StartsWith ("DrumPosition"));
				field.SetValue (script, gameObject);
			} else if (field.FieldType == typeof (GUIStyle)) {
				field.SetValue (script, new GUIStyle { name = field.Name });
			} else if (field.FieldType == typeof (Rect)) {
				if (!rects.ContainsKey (field.Name))
					rects[field.Name] = new Rect (10 + 60 * (rects.Count % 20), 10 + 60 * (rects.Count / 20), 50, 50);
				field.SetValue (script, rects[field.Name]);
			} else if (field.FieldType == typeof (Terrain)) {
				field.SetValue (script, new Terrain { terrainData = new TerrainData () });
			} else if (field.FieldType == typeof (Texture2D[])) {
				field.SetValue (script, new Texture2D[] { new Texture2D () });
			}
		}
	}
}
