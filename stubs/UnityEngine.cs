// Stand-in for the Unity engine (namespace UnityEngine): only the members that the game's scripts call and
// that the player needs. No rendering and no physics: GUI calls are recorded as drawn controls, contacts come
// from the player, and Engine runs the frame loop (Start, Update, invokes and coroutines, OnGUI, scene load).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {

		/// <summary>
		/// Unity removes the object it is given; this stub only deactivates a GameObject and does
		/// nothing for any other object.
		/// </summary>
		public static void Destroy (Object obj) {
			if (obj is GameObject gameObject)
				gameObject.SetActive (false);
		}
	}

	public class GameObject : Object {

		public string name, tag;
		public Transform transform = new Transform ();
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name) {
			this.name = name;
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		/// <summary>
		/// Unlike Unity, the new script is not attached to this game object; it is only registered
		/// with the frame loop, which drops it at the next scene load.
		/// </summary>
		public T AddComponent<T> () where T : MonoBehaviour, new() {
			T script = new T ();
			Engine.scripts.Add (script);
			return script;
		}
	}

	public class MonoBehaviour : Object {

		internal bool started;

		public void StartCoroutine (string methodName) {
			Engine.Resume ((IEnumerator)Engine.Call (this, methodName));
		}

		public void Invoke (string methodName, float time) {
			Engine.invokes.Add ((Engine.time + time, this, methodName));
		}
	}

	public class Transform {
		public Vector3 position;
		public Quaternion rotation;
	}

	public struct Vector3 {

		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Quaternion {

		public float x, y, z, w;
		public static Quaternion identity = new Quaternion (0, 0, 0, 1);

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}
	}

	public struct Matrix4x4 {

		public Vector3 position, scale;
		public Quaternion rotation;

		public static Matrix4x4 TRS (Vector3 position, Quaternion rotation, Vector3 scale) {
			return new Matrix4x4 { position = position, rotation = rotation, scale = scale };
		}
	}

	public struct Rect {

		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains (Vector3 point) {
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public class GUIStyle {
		public string name;
	}

	public class Texture2D {
	}

	public class SplatPrototype {
		public Texture2D texture;
	}

	public class TerrainData {
		public SplatPrototype[] splatPrototypes;
	}

	public class Terrain {
		public TerrainData terrainData;
	}

	public class Collider {
		public GameObject gameObject;
	}

	public class Collision {
		public GameObject gameObject;
	}

	public class WaitForSeconds {

		public float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class AsyncOperation {
		public string scene;
		/// <summary>
		/// Unity raises progress while loading and stops at 0.9 until activation; here it stands at
		/// 0.9 from the start.
		/// </summary>
		public float progress = 0.9f;
		public bool isDone, allowSceneActivation = true;
	}

	public static class Time {
		public static float timeScale = 1, deltaTime;
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public static class Screen {
		/// <summary>
		/// Fixed size, whereas Unity reports the real screen.
		/// </summary>
		public static int width = 1280, height = 800;
	}

	public static class PlayerPrefs {

		internal static Dictionary<string, int> values = new Dictionary<string, int> ();

		public static int GetInt (string key) {
			values.TryGetValue (key, out int value);
			return value;
		}

		public static void SetInt (string key, int value) {
			values[key] = value;
		}
	}

	public static class GUI {

		public static Matrix4x4 matrix;

		/// <summary>
		/// Unity draws the box at position; this stub ignores position and only records the box.
		/// </summary>
		public static void Box (Rect position, string text, GUIStyle style) {
			Engine.Draw ("Box", text, style);
		}

		public static bool Button (Rect position, string text, GUIStyle style) {
			Engine.Draw ("Button", text, style);
			return position.Contains (Engine.tap);
		}
	}

	public static class Application {

		public static int loadedLevel;
		public static string loadedLevelName;

		public static void LoadLevel (string name) {
			Engine.nextScene = name;
		}

		public static void LoadLevel (int index) {
			LoadLevel (Engine.scenes[index]);
		}

		public static AsyncOperation LoadLevelAsync (string name) {
			Engine.loading = new AsyncOperation { scene = name };
			return Engine.loading;
		}

		public static void OpenURL (string url) {
			Console.WriteLine ("OpenURL " + url);
		}

		public static void Quit () {
			Console.WriteLine ("Quit");
			Engine.quit = true;
		}
	}

	// The host's frame loop, which the player calls.
	public static class Engine {

		internal static string[] scenes;
		internal static Action<string> layOut;
		public static List<MonoBehaviour> scripts = new List<MonoBehaviour> ();
		public static List<string> drawn = new List<string> ();
		public static bool quit;
		internal static float time;
		internal static Vector3 tap;
		internal static string nextScene;
		internal static AsyncOperation loading;
		internal static List<(float due, MonoBehaviour script, string method)> invokes = new List<(float, MonoBehaviour, string)> ();
		internal static List<(float due, IEnumerator routine)> routines = new List<(float, IEnumerator)> ();

		public static void Boot (string[] buildScenes, Action<string> sceneLayOut) {
			scenes = buildScenes;
			layOut = sceneLayOut;
			PlayerPrefs.values.Clear ();
			Time.timeScale = 1;
			AudioListener.volume = 1;
			quit = false;
			Load (scenes[0]);
		}

		public static void Frame (float length, Vector3 tapPoint) {
			Time.deltaTime = length * Time.timeScale;
			time += Time.deltaTime;
			tap = tapPoint;
			foreach (MonoBehaviour script in scripts.ToArray ()) {
				if (!script.started) {
					script.started = true;
					Call (script, "Start");
				}
			}
			Send ("Update");
			foreach (var invoke in invokes.ToArray ()) {
				if (time >= invoke.due) {
					invokes.Remove (invoke);
					Call (invoke.script, invoke.method);
				}
			}
			foreach (var routine in routines.ToArray ()) {
				if (time >= routine.due) {
					routines.Remove (routine);
					Resume (routine.routine);
				}
			}
			drawn.Clear ();
			Send ("OnGUI");
			if (loading != null && loading.allowSceneActivation) {
				loading.isDone = true;
				nextScene = loading.scene;
			}
			if (nextScene != null)
				Load (nextScene);
		}

		// Sends a message to every script of the scene that has that method, as Unity does.
		public static void Send (string method, params object[] args) {
			foreach (MonoBehaviour script in scripts.ToArray ())
				Call (script, method, args);
		}

		internal static object Call (MonoBehaviour script, string method, params object[] args) {
			MethodInfo info = script.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return info?.Invoke (script, args);
		}

		internal static void Resume (IEnumerator routine) {
			if (routine.MoveNext ())
				routines.Add ((time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), routine));
		}

		internal static void Draw (string kind, string text, GUIStyle style) {
			drawn.Add (kind + " " + style.name + (text == "" ? "" : " \"" + text + "\""));
		}

		static void Load (string scene) {
			nextScene = null;
			loading = null;
			scripts.Clear ();
			invokes.Clear ();
			routines.Clear ();
			Application.loadedLevelName = scene;
			Application.loadedLevel = Array.IndexOf (scenes, scene);
			layOut (scene);
		}
	}
}
