// Stand-in for the Unity engine: the engine's part of a frame, which the host (the example) calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {

		/// <summary>
		/// The objects of the loaded level, and those kept from earlier levels.
		/// </summary>
		public static List<GameObject> live = new List<GameObject> ();
		/// <summary>
		/// Set by the host; builds the level of that index.
		/// </summary>
		public static Action<int> buildLevel;
		public static int level;
		public static int nextLevel = -1;
		public static Vector3 mousePosition;
		public static bool mouseDown;

		/// <summary>
		/// True while a level waits to load or a behaviour has not started yet.
		/// </summary>
		public static bool Busy { get { return nextLevel >= 0 || Behaviours ().Any (behaviour => !behaviour.started); } }

		/// <summary>
		/// Calls the behaviour's method of that name, private or public, as the engine does.
		/// </summary>
		internal static void Send (Component component, string method)
		{
			MethodInfo info = component.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info != null)
				info.Invoke (component, null);
		}

		static IEnumerable<MonoBehaviour> Behaviours ()
		{
			return live.ToArray ().Where (obj => obj.activeSelf && live.Contains (obj))
				.SelectMany (obj => obj.components.OfType<MonoBehaviour> ().ToArray ());
		}

		public static void Frame ()
		{
			foreach (MonoBehaviour behaviour in Behaviours ()) {
				if (!behaviour.started) {
					behaviour.started = true;
					Send (behaviour, "Start");
				}
			}
			RaycastHit hit;
			if (mouseDown && Physics.Raycast (Camera.main.ScreenPointToRay (mousePosition), out hit, 100)) {
				foreach (MonoBehaviour behaviour in hit.collider.gameObject.components.OfType<MonoBehaviour> ().ToArray ())
					Send (behaviour, "OnMouseDown");
			}
			foreach (MonoBehaviour behaviour in Behaviours ()) {
				if (behaviour.started)
					Send (behaviour, "Update");
			}
			mouseDown = false;
			if (nextLevel >= 0) {
				live.RemoveAll (obj => !obj.keep);
				level = nextLevel;
				nextLevel = -1;
				buildLevel (level);
			}
		}

		/// <summary>
		/// Presses the mouse on the object and runs the frame of the press.
		/// </summary>
		public static void Click (GameObject obj)
		{
			mousePosition = obj.transform.position;
			mouseDown = true;
			Frame ();
		}

		public static void Quit ()
		{
			foreach (MonoBehaviour behaviour in live.ToArray ().SelectMany (obj => obj.components.OfType<MonoBehaviour> ()))
				Send (behaviour, "OnApplicationQuit");
		}
	}

	public static class Application {

		/// <summary>
		/// Takes effect at the end of the frame.
		/// </summary>
		public static void LoadLevel (int index)
		{
			Engine.nextLevel = index;
		}
	}

	public static class Time {

		public static float deltaTime = 0.02f;
	}

	public static class Input {

		public static Vector3 mousePosition { get { return Engine.mousePosition; } }

		/// <summary>
		/// True only in the frame of the press.
		/// </summary>
		public static bool GetMouseButtonDown (int button)
		{
			return button == 0 && Engine.mouseDown;
		}
	}

	public static class PlayerPrefs {

		const string file = "PlayerPrefs.txt";

		static Dictionary<string, int> Load ()
		{
			Dictionary<string, int> prefs = new Dictionary<string, int> ();
			if (System.IO.File.Exists (file)) {
				foreach (string line in System.IO.File.ReadAllLines (file)) {
					string[] pair = line.Split ('=');
					prefs [pair [0]] = int.Parse (pair [1]);
				}
			}
			return prefs;
		}

		public static int GetInt (string key)
		{
			int value;
			Load ().TryGetValue (key, out value);
			return value;
		}

		public static void SetInt (string key, int value)
		{
			Dictionary<string, int> prefs = Load ();
			prefs [key] = value;
			System.IO.File.WriteAllLines (file, prefs.Select (pair => pair.Key + "=" + pair.Value));
		}

		public static void DeleteAll ()
		{
			System.IO.File.Delete (file);
		}
	}
}
