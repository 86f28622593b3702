// Stand-in for the Unity engine: objects, game objects and components.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {

		public string name;

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject) original;
			GameObject copy = new GameObject (source.name + "(Clone)");
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component component in source.components)
				copy.Attach ((Component) component.MemberwiseClone ());
			return copy;
		}

		public static void Destroy (Object obj)
		{
			// This stub removes the object from Engine.live at once and does nothing for a
			// component, whereas Unity destroys the object after the current Update loop and,
			// given a component, removes only that component.
			Engine.live.Remove (obj as GameObject);
		}

		public static void DontDestroyOnLoad (Object target)
		{
			((GameObject) target).keep = true;
		}
	}

	public class GameObject : Object {

		public Transform transform;
		public bool activeSelf = true;
		internal bool keep;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.live.Add (this);
		}

		internal Component Attach (Component component)
		{
			component.gameObject = this;
			components.Add (component);
			if (component is MonoBehaviour && Engine.live.Contains (this))
				Engine.Send (component, "Awake");
			return component;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			return (T) Attach (new T ());
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		/// <summary>
		/// An active object of the level with that name, or null.
		/// </summary>
		public static GameObject Find (string name)
		{
			return Engine.live.Find (obj => obj.activeSelf && obj.name == name);
		}
	}

	public class Component : Object {

		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public ParticleSystem particleSystem { get { return gameObject.GetComponent<ParticleSystem> (); } }
	}

	public class MonoBehaviour : Component {

		internal bool started;

		public static void print (object message)
		{
			System.Console.WriteLine (message);
		}
	}

	public class Transform : Component {

		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localScale = new Vector3 (1, 1, 1);
	}

	public class TextMesh : Component {

		public string text;
	}

	public class Collider : Component {
	}
}
