// Stand-in for the game engine (UnityEngine): objects, components and scripts, kept plain.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	/// <summary>
	/// This stub has no == overload, so a removed object does not compare equal to null as a
	/// destroyed one does in Unity.
	/// </summary>
	public class Object {
		string objectName;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>
		/// A component passed in is ignored here, while Unity removes that component at the end of
		/// the frame.
		/// </summary>
		public static void Destroy(Object obj) { if (obj is GameObject g) Engine.doomed.Add(g); }
		public static void DestroyImmediate(Object obj) { if (obj is GameObject g) g.Remove(); }
		public static void DontDestroyOnLoad(Object obj) { (obj as GameObject ?? ((Component)obj).gameObject).keep = true; }
		/// <summary>
		/// The copy keeps the original's name, where Unity appends (Clone), and a component passed
		/// in fails the cast, where Unity clones its object.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = ((GameObject)original).Copy(null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool keep, inScene = true;
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") {}
		public GameObject(string name) {
			this.name = name;
			Attach(new Transform());
			Engine.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() where T : Component { return components.OfType<T>().ToArray(); }
		public T AddComponent<T>() where T : Component, new() { return (T)Attach(new T()); }

		public void SendMessage(string methodName) {
			bool received = false;
			foreach (MonoBehaviour b in GetComponents<MonoBehaviour>())
				received |= Engine.Call(b, methodName);
			if (!received) MonoBehaviour.print("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject FindGameObjectWithTag(string tag) { return Engine.objects.FirstOrDefault(g => g.tag == tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.objects.Where(g => g.tag == tag).ToArray(); }

		internal Component Attach(Component c) { c.owner = this; components.Add(c); return c; }

		/// <summary>Takes this object and its children out of the scene at once.</summary>
		internal void Remove() {
			foreach (Transform child in transform.children.ToArray()) child.gameObject.Remove();
			transform.SetParent(null);
			inScene = false;
			Engine.objects.Remove(this);
		}

		internal GameObject Copy(Transform parent) {
			GameObject g = new GameObject(name);
			g.tag = tag;
			g.transform.SetParent(parent);
			g.transform.localPosition = transform.localPosition;
			g.transform.localRotation = transform.localRotation;
			g.transform.localScale = transform.localScale;
			foreach (Component c in components.Skip(1)) g.Attach(c.Copy());
			foreach (Transform child in transform.children.ToArray()) child.gameObject.Copy(g.transform);
			return g;
		}
	}

	public class Component : Object {
		internal GameObject owner;
		internal bool started;
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public Renderer renderer { get { return owner.renderer; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component {
			List<T> found = new List<T>(owner.GetComponents<T>());
			foreach (Transform child in transform.children) found.AddRange(child.GetComponentsInChildren<T>());
			return found.ToArray();
		}
		public void SendMessage(string methodName) { owner.SendMessage(methodName); }
		/// <summary>
		/// Copied fields still point into the original hierarchy, while Unity's Instantiate points
		/// references within the copied hierarchy to the copies.
		/// </summary>
		internal virtual Component Copy() { Component c = (Component)MemberwiseClone(); c.started = false; return c; }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		/// <summary>Writes to the log, standard error, as the engine's player log does.</summary>
		public static void print(object message) { Console.Error.WriteLine(message); }
	}
}
