// A plain stand-in for the Unity engine and UnityEngine.UI, which can't run here: only what the
// scripts, the example and the tests call. Scene plays the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
	}

	public struct Quaternion {
		public static Quaternion identity;
	}

	public struct Color {
		public float a;
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class Random {
		static System.Random random = new ();
		public static int Range (int min, int max) => random.Next (min, max);
	}

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds (float seconds) => this.seconds = seconds;
	}

	public class Object {
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			GameObject copy = new GameObject (original.name) { tag = original.tag, active = false };
			copy.transform.position = position;
			foreach (Component c in original.components)
				copy.Attach ((Component) c.MemberwiseClone ());
			// The copy is always made active here, unlike Unity, where a copy of an inactive
			// original stays inactive.
			copy.SetActive (true);
			return copy;
		}
	}

	public class GameObject : Object {
		public string name, tag;
		public Transform transform = new ();
		internal List<Component> components = new ();
		internal bool active = true;

		public GameObject (string name) {
			this.name = name;
			Scene.objects.Add (this);
		}

		public bool activeSelf => active;
		public static GameObject Find (string name) => Scene.objects.Find (o => o.active && o.name == name);
		/// <summary>
		/// A tag that isn't defined gives an empty array here, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag (string tag) => Scene.objects.FindAll (o => o.active && o.tag == tag).ToArray ();
		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		public T AddComponent<T> () where T : Component, new () {
			T c = new T ();
			Attach (c);
			return c;
		}

		internal void Attach (Component c) {
			c.gameObject = this;
			components.Add (c);
			if (active)
				c.Call ("OnEnable");
		}

		/// <summary>
		/// Deactivating calls no OnDisable here, unlike Unity.
		/// </summary>
		public void SetActive (bool value) {
			bool enabling = value && !active;
			active = value;
			if (enabling)
				foreach (Component c in components.ToList ())
					c.Call ("OnEnable");
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool started;
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();

		// OnEnable, Start and Update are private: they are found by name.
		internal void Call (string method) => GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke (this, null);
	}

	public class MonoBehaviour : Component {
		public void Invoke (string method, float time) => InvokeRepeating (method, time, -1);
		public void InvokeRepeating (string method, float time, float repeatRate) => Scene.timers.Add ((Scene.time + time, () => { Call (method); return repeatRate; }));
		// The first step runs at once; a coroutine of an inactive object ends.
		public void StartCoroutine (IEnumerator routine) => Scene.Next (Scene.time, () => gameObject.activeSelf && routine.MoveNext () ? (routine.Current as WaitForSeconds)?.seconds ?? 0 : -1);
	}

	public class Transform {
		public Vector3 position;
		public void LookAt (Vector3 worldPosition) { } // rotation isn't modelled
	}

	public class Camera : Component {
		public static Camera main => GameObject.FindGameObjectsWithTag ("MainCamera").FirstOrDefault ()?.GetComponent<Camera> ();
	}

	public class AnimationState {
		public float speed;
	}

	public class Animation : Component {
		string playing;
		// No clips are drawn here, so a clip's speed changes nothing.
		public AnimationState this [string name] => new AnimationState ();
		/// <summary>
		/// Any name plays here and stays playing until the next Play or CrossFade, unlike Unity,
		/// where a name with no clip doesn't play and a non-looping clip stops at its end.
		/// </summary>
		public void Play (string name) => playing = name;
		public void CrossFade (string name) => playing = name;
		public bool IsPlaying (string name) => playing == name;
	}

	// No navmesh here: an agent moves straight at its destination.
	public class NavMeshAgent : Component {
		public Vector3 destination;
		public float speed;
		bool stopped;
		Vector3 p => transform.position;
		public float remainingDistance => (float) Math.Sqrt (Math.Pow (destination.x - p.x, 2) + Math.Pow (destination.y - p.y, 2) + Math.Pow (destination.z - p.z, 2));
		public void Stop (bool stopUpdates) => stopped = true;
		public void Resume () => stopped = false;

		void Update () {
			float left = remainingDistance, step = stopped || left == 0 ? 0 : Math.Min (speed * Time.deltaTime / left, 1);
			Vector3 d = destination;
			transform.position = new Vector3 (p.x + (d.x - p.x) * step, p.y + (d.y - p.y) * step, p.z + (d.z - p.z) * step);
		}
	}

	public static class Scene {
		internal static List<GameObject> objects = new ();
		internal static List<(double due, Func<float> step)> timers = new ();
		internal static double time;

		// A step returns the seconds to the next one, or below 0 when done.
		internal static void Next (double from, Func<float> step) {
			float wait = step ();
			if (wait >= 0)
				timers.Add ((from + wait, step));
		}

		// One frame: Start, Update, then the invokes and coroutines that are due.
		public static void Step (float deltaTime) {
			Time.deltaTime = deltaTime;
			time += deltaTime;
			foreach (Component c in Live ().Where (c => !c.started).ToList ()) {
				c.started = true;
				c.Call ("Start");
			}
			foreach (Component c in Live ().Where (c => c.started).ToList ())
				c.Call ("Update");
			foreach (var t in timers.Where (t => t.due <= time).ToList ()) {
				timers.Remove (t);
				Next (t.due, t.step);
			}
		}

		static IEnumerable<Component> Live () => objects.Where (o => o.activeSelf).SelectMany (o => o.components);

		// As loading another scene does.
		public static void Clear () {
			objects.Clear ();
			timers.Clear ();
			time = 0;
		}
	}
}

namespace UnityEngine.UI {
	public class Image : Component {
		/// <summary>
		/// A new Image has alpha 0 here, unlike Unity's, which starts white with alpha 1.
		/// </summary>
		public Color color;
	}
}
