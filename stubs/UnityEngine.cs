// Stand-in for the Unity engine: only what src/ and example/ call, run on counted time by Scene.Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 forward => new Vector3 (0, 0, 1);
		public static Vector3 back => new Vector3 (0, 0, -1);
		public static Vector3 up => new Vector3 (0, 1, 0);
		/// <summary>
		/// A zero vector gives NaN components here; Unity returns a zero vector when the length is
		/// too small.
		/// </summary>
		public Vector3 normalized => this * (1 / MathF.Sqrt (x * x + y * y + z * z));
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => a + b * -1;
		public static Vector3 operator * (Vector3 a, float f) => new Vector3 (a.x * f, a.y * f, a.z * f);
		public override string ToString () => $"({x + 0:0.00}, {y + 0:0.00}, {z + 0:0.00})";
	}

	// A rotation, kept as the forward and up axes it gives.
	public struct Quaternion {
		public Vector3 forward, up;
	}

	public class Transform {
		public Vector3 position;
		public Quaternion rotation = new Quaternion { forward = Vector3.forward, up = Vector3.up };
		public Vector3 forward => rotation.forward;
		public Vector3 up => rotation.up;
		public void LookAt (Vector3 point) => LookAt (point, Vector3.up);
		public void LookAt (Vector3 point, Vector3 up) => rotation = new Quaternion { forward = (point - position).normalized, up = up };
	}

	public class Object {
		// The copy gets new components of the original's types.
		public static void Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			var o = new GameObject (original.name);
			o.transform.position = position;
			o.transform.rotation = rotation;
			foreach (var c in original.components)
				o.AddComponent (c.GetType ());
			Scene.objects.Add (o);
		}
		/// <summary>
		/// Removes the object from the scene at once; Unity destroys it only after the current
		/// frame's update loop.
		/// </summary>
		public static void Destroy (GameObject o) => Scene.objects.Remove (o);
	}

	public class GameObject : Object {
		public string name;
		public Transform transform = new Transform ();
		public bool activeSelf { get; private set; } = true;
		internal List<Component> components = new ();
		public GameObject (string name) => this.name = name;
		/// <summary>
		/// Only a flag here: Frame still runs behaviours on inactive objects, which Unity does not.
		/// </summary>
		public void SetActive (bool value) => activeSelf = value;
		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
		public Component AddComponent (Type type) {
			var c = (Component) Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			return c;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public enum ForceMode { Acceleration, Impulse }

	// Mass 1, pushed along its forward axis.
	public class Rigidbody : Component {
		public Vector3 velocity;
		public void AddRelativeForce (Vector3 force, ForceMode mode) {
			// Only force.z is used, unlike Unity, which applies all three axes of the force.
			velocity += transform.forward * force.z * (mode == ForceMode.Acceleration ? Scene.step : 1);
		}
	}

	// Gains a particle each frame while it emits; they stay until Clear.
	public class ParticleSystem : Component {
		public int particleCount { get; internal set; }
		public bool isPlaying { get; private set; }
		public bool isStopped => !isPlaying;
		public void Play () => isPlaying = true;
		public void Stop () => isPlaying = false;
		public void Clear () => particleCount = 0;
	}

	public class AudioSource : Component {
		public bool isPlaying { get; private set; }
		public void Play () => isPlaying = true;
		public void Stop () => isPlaying = false;
	}

	public class Animator : Component {
		public Dictionary<string, bool> bools = new ();
		public bool frozen { get; private set; }
		public void SetBool (string name, bool value) => bools[name] = value;
		public void StartPlayback () => frozen = true;
		public void StopPlayback () => frozen = false;
	}

	public static class Time {
		public const float deltaTime = Scene.step, fixedDeltaTime = deltaTime;
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) => this.seconds = seconds;
	}

	public class MonoBehaviour : Component {
		internal bool started;
		List<(IEnumerator routine, float wake)> routines = new ();
		// Calls this behaviour's method of that name.
		public object SendMessage (string method) => GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (this, null);
		public void StartCoroutine (string method) => Run ((IEnumerator) SendMessage (method));
		public void StopAllCoroutines () => routines.Clear ();
		void Run (IEnumerator routine) {
			if (routine.MoveNext ())
				routines.Add ((routine, Scene.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}
		internal void Resume () {
			foreach (var r in routines.ToList ())
				if (r.wake <= Scene.time + 1e-4f && routines.Remove (r))
					Run (r.routine);
		}
	}
}

namespace UnityEngine.SceneManagement {
	// The player loop over the objects in the scene.
	public static class Scene {
		public const float step = 0.02f;
		public static List<GameObject> objects = new ();
		static int frames;
		public static float time => frames * step;
		public static void Frame () {
			var behaviours = objects.SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
			// Each Frame calls FixedUpdate exactly once; Unity may run it zero or several times
			// per frame.
			foreach (var method in new[] { "Start", "FixedUpdate", "Update" })
				foreach (var b in behaviours)
					if (method != "Start" || !b.started)
						b.SendMessage (method);
			behaviours.ForEach (b => b.started = true);
			foreach (var o in objects) {
				o.transform.position += (o.GetComponent<Rigidbody> ()?.velocity ?? default) * step;
				if (o.GetComponent<ParticleSystem> () is { isPlaying: true } p)
					p.particleCount++;
			}
			frames++;
			behaviours.ForEach (b => b.Resume ());
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Component { }
}

// Empty: only so that hovership.cs's using line resolves.
namespace UnityEngine.EventSystems { }
