// A stand-in for the Unity engine, which can't be had here: its static services, with only the
// members that the scripts call, and the engine's loop, which the host (the example and the
// tests) drives in place of Unity's player.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public static class EngineLoop {

		class Running {
			public MonoBehaviour owner;
			public IEnumerator routine;
			public float until;
		}

		internal static readonly List<GameObject> scene = new List<GameObject>();

		static readonly List<Running> running = new List<Running>();

		static float time;

		static bool clicked;

		internal static bool loading;

		// A fresh start: an empty scene, time 0, no stored keys.
		public static void Reset(){

			scene.Clear();
			running.Clear();
			time = 0;
			clicked = false;
			loading = false;
			PlayerPrefs.keys.Clear();
			Application.loadedLevelName = "";
		}

		// A tap at a screen point, which the next frame sees.
		public static void Click(float x, float y){

			clicked = true;
			Input.mousePosition = new Vector3(x, y, 0);
		}

		// What the physics does when other (a bullet) meets body.
		public static void Trigger(GameObject body, GameObject other){

			foreach (MonoBehaviour b in Behaviours())
				if (b.gameObject == body) Call(b, "OnTriggerEnter", other.GetComponent(typeof(Collider)));
		}

		// Time passes; new behaviours start, all update, and the coroutines whose wait has run out
		// go on; a level loaded leaves an empty scene.
		public static void Frame(float seconds){

			time += seconds;
			Running[] waiting = running.ToArray();
			Input.down = clicked;
			clicked = false;

			foreach (MonoBehaviour b in Behaviours()) {
				if (b.started) continue;
				b.started = true;
				IEnumerator routine = Call(b, "Start", null) as IEnumerator;
				if (routine != null) b.StartCoroutine(routine);
			}

			foreach (MonoBehaviour b in Behaviours())
				if (b.started) Call(b, "Update", null);

			foreach (Running r in waiting)
				if (r.until <= time && running.Contains(r)) Step(r);

			Input.down = false;
			if (!loading) return;
			scene.Clear();
			running.Clear();
			loading = false;
		}

		internal static void Run(MonoBehaviour owner, IEnumerator routine){

			Running r = new Running { owner = owner, routine = routine };
			running.Add(r);
			Step(r);
		}

		internal static void Remove(GameObject o){

			scene.Remove(o);
			running.RemoveAll(r => r.owner.gameObject == o);
		}

		// Runs a coroutine to its next yield: a WaitForSeconds sets when it goes on, anything else
		// waits a frame.
		static void Step(Running r){

			if (!r.routine.MoveNext()) {
				running.Remove(r);
				return;
			}
			WaitForSeconds wait = r.routine.Current as WaitForSeconds;
			r.until = time + (wait == null ? 0 : wait.seconds);
		}

		// The behaviours of the active objects, each checked again when it is reached.
		static IEnumerable<MonoBehaviour> Behaviours(){

			foreach (GameObject o in scene.ToArray())
				foreach (Component c in o.components.ToArray())
					if (c is MonoBehaviour && o.activeSelf && scene.Contains(o)) yield return (MonoBehaviour)c;
		}

		static object Call(MonoBehaviour b, string method, object argument){

			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return null;
			return m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, argument == null ? null : new[] { argument }, null);
		}
	}

	public static class PlayerPrefs {

		internal static readonly Dictionary<string, object> keys = new Dictionary<string, object>();

		public static int GetInt(string key){ return keys.TryGetValue(key, out object v) && v is int ? (int)v : 0; }

		public static void SetInt(string key, int value){ keys[key] = value; }

		public static string GetString(string key){ return keys.TryGetValue(key, out object v) && v is string ? (string)v : ""; }

		public static void SetString(string key, string value){ keys[key] = value; }
	}

	public static class Application {

		public static string loadedLevelName { get; internal set; } = "";

		public static void LoadLevel(string name){

			loadedLevelName = name;
			EngineLoop.loading = true;
			Console.WriteLine("level loaded: " + name);
		}

		public static void LoadLevelAsync(string name){ LoadLevel(name); }

		public static void Quit(){ Console.WriteLine("quit"); }

		public static void OpenURL(string url){ Console.WriteLine("url opened: " + url); }
	}

	public static class Input {

		internal static bool down;

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButtonDown(int button){ return button == 0 && down; }
	}

	public static class Physics {

		// Hits the nearest active object whose Collider box the ray passes through.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo){

			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (GameObject o in EngineLoop.scene) {
				Collider box = (Collider)o.GetComponent(typeof(Collider));
				if (!o.activeSelf || box == null) continue;
				float t = Entry(ray, o.transform.position, box.size);
				if (t < nearest) {
					nearest = t;
					hitInfo.transform = o.transform;
				}
			}
			return hitInfo.transform != null;
		}

		// How far along the ray it enters the box; float.MaxValue where it misses.
		static float Entry(Ray ray, Vector3 centre, Vector3 size){

			float enters = 0, leaves = float.MaxValue;
			for (int i = 0; i < 3; i++) {
				float o = ray.origin[i], d = ray.direction[i];
				float min = centre[i] - size[i] / 2, max = centre[i] + size[i] / 2;
				if (d == 0) {
					if (o < min || o > max) return float.MaxValue;
					continue;
				}
				enters = Math.Max(enters, Math.Min((min - o) / d, (max - o) / d));
				leaves = Math.Min(leaves, Math.Max((min - o) / d, (max - o) / d));
			}
			return enters <= leaves ? enters : float.MaxValue;
		}
	}

	public struct Ray {

		public Vector3 origin;

		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction){

			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit {

		public Transform transform;
	}

	public static class Random {

		static readonly System.Random generator = new System.Random();

		// max is left out.
		public static int Range(int min, int max){ return generator.Next(min, max); }
	}

	public class WaitForSeconds {

		internal readonly float seconds;

		public WaitForSeconds(float seconds){ this.seconds = seconds; }
	}

	public struct Vector3 {

		public float x, y, z;

		public Vector3(float x, float y, float z){

			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float this[int i] { get { return i == 0 ? x : i == 1 ? y : z; } }
	}

	public struct Quaternion {
	}
}
