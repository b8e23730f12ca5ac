// A stand-in for the Unity engine, which can't be had here: the components that the scripts use.
// What a player would see or hear and no state keeps is printed as a line.
using System;

namespace UnityEngine {

	public class Renderer : Component {

		public bool enabled = true;
	}

	public class Camera : Component {

		public bool active = true;

		// The active camera on the object tagged "MainCamera".
		public static Camera main {
			get {
				GameObject o = EngineLoop.scene.Find(g => g.activeSelf && g.tag == "MainCamera" && g.camera != null && g.camera.active);
				return o == null ? null : o.camera;
			}
		}

		// Straight into the scene from the screen point, a screen pixel being a world unit.
		public Ray ScreenPointToRay(Vector3 position){

			return new Ray(new Vector3(position.x, position.y, transform.position.z), new Vector3(0, 0, 1));
		}
	}

	public class Animation : Component {

		public void Play(string animation){ Console.WriteLine("animation: " + animation + " on " + gameObject.name); }
	}

	public class AudioSource : Component {

		public AudioClip clip;

		public void Play(){ PlayOneShot(clip); }

		public void PlayOneShot(AudioClip clip){ Console.WriteLine("sound: " + clip.name + " on " + gameObject.name); }
	}

	public class AudioClip : Object {
	}

	// A box of the given size, centred on its object's position.
	public class Collider : Component {

		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class TextMesh : Component {

		public string text;
	}
}
