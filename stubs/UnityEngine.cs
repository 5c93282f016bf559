/* Plain stand-in for the Unity engine, which no registry serves and which cannot run here:
   only the members that src/ and the start call. */
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
	}

	public class GameObject : Object {
		internal static List<GameObject> all = new List<GameObject>();	/* Objects of the loaded level */
		List<Component> components = new List<Component>();
		public string tag;
		public bool activeSelf = true;
		public GameObject(string name) { this.name = name; all.Add(this); AddComponent<Transform>(); }
		public void SetActive(bool value) { activeSelf = value; }
		public Transform transform { get { return GetComponent<Transform>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public static GameObject Find(string name) { return all.Find(g => g.activeSelf && g.name == name); }
		public T AddComponent<T>() where T : Component, new() { T c = new T(); c.gameObject = this; components.Add(c); return c; }
		public T GetComponent<T>() where T : Component { return components.Find(c => c is T) as T; }

		/* Calls the named method, private ones too, on each component */
		public void SendMessage(string method, object value = null) {
			// Every component gets the call here, and a method that is missing is skipped without
			// a word, unlike Unity, which calls only MonoBehaviour scripts and by default logs an
			// error when nothing receives the message.
			foreach (Component c in components.ToArray()) {
				MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (m != null) m.Invoke(c, m.GetParameters().Length == 1 ? new[] { value } : null);
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
		public void SendMessage(string method, object value = null) { gameObject.SendMessage(method, value); }
	}

	public class Behaviour : Component { public bool enabled = true; }
	public class MonoBehaviour : Behaviour { }
	public class Transform : Component { public Vector3 position; }
	public class Collider : Component { }
	public class Camera : Behaviour { }
	public class GUITexture : Behaviour { }
	public class GUIText : Behaviour {
		public string text = "";
		public Color color;
	}

	public class AudioClip : Object { }
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		public void PlayOneShot(AudioClip c) { isPlaying = c != null; }
		public void Stop() { isPlaying = false; }
	}

	public class AnimationClip : Object { public float length; }
	public class Animation : Behaviour {
		public AnimationClip clip;		/* Default clip */
		string playing;
		public void Play(string animation) { playing = animation; }
		public bool IsPlaying(string animation) { return playing == animation; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Color {
		public float r, g, b, a;
		public static readonly Color yellow = new Color { r = 1f, g = 0.92f, b = 0.016f, a = 1f };
	}

	public static class Application {
		/// <summary>
		/// This value is set at once by LoadLevel in this stub, unlike Unity, where the load and
		/// this value complete in the next frame.
		/// </summary>
		public static int loadedLevel;
		/* Drops the loaded level's objects, then the next is built */
		public static void LoadLevel(int index) { loadedLevel = index; GameObject.all.Clear(); }
	}

	public static class Time { public static float deltaTime; }
	public static class Screen { public static bool lockCursor, showCursor; }
}
