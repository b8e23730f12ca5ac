// A stand-in for the Unity engine, which can't be had here: the objects of a scene and their
// components, with only the members that the scripts and the host call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {

		public string name;

		// Copies the object, its components and their field values into the scene, active.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation){

			// The clone here is always active, while Unity's copy keeps the original's active
			// state; an original that is not a GameObject throws on the cast.
			GameObject copy = new GameObject(original.name + "(Clone)");

			copy.tag = ((GameObject)original).tag;

			copy.components.Clear();

			foreach (Component c in ((GameObject)original).components) copy.components.Add(c.Copy(copy));

			copy.transform.position = position;

			copy.transform.rotation = rotation;

			return copy;
		}

		public static void Destroy(Object obj){

			// Removal here is immediate, while Unity destroys only after the current frame's
			// update loop.
			EngineLoop.Remove((GameObject)obj);
		}
	}

	public class GameObject : Object {

		public string tag = "Untagged";

		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name){

			this.name = name;

			AddComponent<Transform>();

			EngineLoop.scene.Add(this);
		}

		public static GameObject Find(string name){

			return EngineLoop.scene.Find(o => o.activeSelf && o.name == name);
		}

		public bool activeSelf { get; private set; } = true;

		public void SetActive(bool value){ activeSelf = value; }

		public GameObject gameObject { get { return this; } }

		public Transform transform { get { return (Transform)GetComponent(typeof(Transform)); } }

		public Renderer renderer { get { return (Renderer)GetComponent(typeof(Renderer)); } }

		public Camera camera { get { return (Camera)GetComponent(typeof(Camera)); } }

		public Animation animation { get { return (Animation)GetComponent(typeof(Animation)); } }

		public AudioSource audio { get { return (AudioSource)GetComponent(typeof(AudioSource)); } }

		public Component GetComponent(Type type){

			return components.Find(type.IsInstanceOfType);
		}

		public T AddComponent<T>() where T : Component, new(){

			T c = new T();

			c.gameObject = this;

			components.Add(c);

			return c;
		}
	}

	public class Component : Object {

		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public string tag { get { return gameObject.tag; } }

		public Renderer renderer { get { return gameObject.renderer; } }

		public Camera camera { get { return gameObject.camera; } }

		public Animation animation { get { return gameObject.animation; } }

		public AudioSource audio { get { return gameObject.audio; } }

		public Component GetComponent(Type type){ return gameObject.GetComponent(type); }

		internal Component Copy(GameObject owner){

			Component c = (Component)MemberwiseClone();

			c.gameObject = owner;

			if (c is MonoBehaviour) ((MonoBehaviour)c).started = false;

			return c;
		}
	}

	public class MonoBehaviour : Component {

		internal bool started;

		public void StartCoroutine(IEnumerator routine){ EngineLoop.Run(this, routine); }

		public static void print(object message){ Console.WriteLine(message); }
	}

	public class Transform : Component {

		public Vector3 position;

		public Quaternion rotation;
	}
}
