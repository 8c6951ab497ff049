// Stand-in for the Unity player: the scene, the frame loop, the coroutines and the physics step, driven by the host (example/); see README.md.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public static readonly List<GameObject> objects = new List<GameObject>();
		// the scenes in build order, each built by the host
		public static readonly List<(string name, Action build)> scenes = new List<(string name, Action build)>();
		public static bool quit;
		internal static object levelToLoad;

		class Routine { public MonoBehaviour owner; public IEnumerator body; public double at; public int frame; }
		static readonly List<Routine> routines = new List<Routine>();
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static double clock;
		static int frame;

		public static void Load(object level) {
			int index = level is string name ? scenes.FindIndex(s => s.name == name) : (int)level;
			objects.Clear();
			routines.Clear();
			started.Clear();
			touching.Clear();
			scenes[index].build();
			StartScripts();
		}

		// Start once for each new script, before its first Update
		static void StartScripts() {
			foreach (MonoBehaviour script in Scripts(objects)) {
				if (started.Add(script)) Send(script, "Start");
			}
		}

		// one frame of 0.02 s game time times Time.timeScale
		public static void Frame() {
			frame++;
			Time.deltaTime = 0.02f * Time.timeScale;
			clock += Time.deltaTime;
			Time.time = (float)clock;
			StartScripts();
			foreach (MonoBehaviour script in Scripts(objects)) Send(script, "FixedUpdate");
			Step(Time.deltaTime);
			foreach (MonoBehaviour script in Scripts(objects)) Send(script, "Update");
			foreach (Routine r in routines.ToArray()) {
				if (r.frame < frame && clock + 1e-6 >= r.at && objects.Contains(r.owner.gameObject)) Resume(r);
			}
			Input.mouseDown = Input.mouseUp = false;
			Input.touchCount = 0;
			Input.keyDown = KeyCode.None;
			if (levelToLoad != null) {
				object level = levelToLoad;
				levelToLoad = null;
				Load(level);
			}
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) {
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Resume(r);
		}

		static void Resume(Routine r) {
			if (!r.body.MoveNext()) {
				routines.Remove(r);
				return;
			}
			r.at = clock + (r.body.Current is WaitForSeconds wait ? wait.seconds : 0);
			r.frame = frame;
		}

		static MonoBehaviour[] Scripts(IEnumerable<GameObject> owners) => owners.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToArray();

		// calls a script's message method, private or not, as Unity does
		static void Send(MonoBehaviour script, string message, params object[] args) {
			script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, args);
		}

		// moves the bodies that aren't kinematic and tells the scripts of a body and a trigger when they start to overlap
		static void Step(float dt) {
			Collider[] triggers = objects.Select(o => o.GetComponent<Collider>()).Where(c => c != null && c.isTrigger).ToArray();
			foreach (Rigidbody body in objects.Select(o => o.GetComponent<Rigidbody>()).Where(b => b != null).ToArray()) {
				if (!body.isKinematic) {
					body.velocity += body.force * 0.02f + new Vector3(0, -9.81f * dt, 0);
					body.transform.position += body.velocity * dt;
				}
				body.force = Vector3.zero;
				Collider collider = body.gameObject.GetComponent<Collider>();
				if (collider == null) continue;
				foreach (Collider trigger in triggers) {
					if (!trigger.Overlaps(collider)) {
						touching.Remove((collider, trigger));
					}
					else if (touching.Add((collider, trigger))) {
						foreach (MonoBehaviour script in Scripts(new[] { trigger.gameObject })) Send(script, "OnTriggerEnter", collider);
						foreach (MonoBehaviour script in Scripts(new[] { body.gameObject })) Send(script, "OnTriggerEnter", trigger);
					}
				}
			}
		}
	}

	public static class Time {
		public static float time, deltaTime, timeScale = 1;
	}

	public enum KeyCode { None, A }

	// set by the host for each frame
	public static class Input {
		public static Vector3 mousePosition;
		public static bool mouseHeld, mouseDown, mouseUp;
		public static int touchCount;
		public static KeyCode keyDown;

		public static bool GetMouseButton(int button) => mouseHeld;
		public static bool GetMouseButtonDown(int button) => mouseDown;
		public static bool GetMouseButtonUp(int button) => mouseUp;
		public static bool GetKeyDown(KeyCode key) => key == keyDown;
	}
}
