// Stand-in for the Unity engine (namespace UnityEngine): the one entry with which a host runs the
// game. It holds the loaded scene's objects and runs a frame in Unity's order: Start and Update,
// then OnTriggerEnter, then destroyed objects go and a pending LoadLevel builds the named scene.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine {

	public static class PlayerLoop {

		// Set by the host: builds the objects of the named scene.
		public static Action<string> buildScene;

		// Sounds, animations, particles and ads, in the order they happened, for the host to print.
		public static readonly List<KeyValuePair<string, string>> record = new List<KeyValuePair<string, string>>();

		public static bool hasQuit;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly HashSet<GameObject> destroyed = new HashSet<GameObject>();
		internal static string pendingLevel;
		static HashSet<Tuple<BoxCollider, BoxCollider>> touching = new HashSet<Tuple<BoxCollider, BoxCollider>>();

		public static IReadOnlyList<GameObject> scene {
			get { return objects; }
		}

		public static void Record (string kind, string what) {
			record.Add(new KeyValuePair<string, string>(kind, what));
		}

		// Clears the scene and builds the named one at once.
		public static void LoadLevel (string name) {
			objects.Clear();
			destroyed.Clear();
			touching.Clear();
			pendingLevel = null;
			Application.loadedLevelName = name;
			buildScene(name);
		}

		public static void RunFrame () {
			List<GameObject> present = new List<GameObject>(objects);
			foreach (GameObject go in present.Where(go => go.activeInHierarchy)) {
				foreach (MonoBehaviour behaviour in Behaviours(go)) {
					StartOnce(behaviour);
				}
			}
			foreach (GameObject go in present) {
				foreach (MonoBehaviour behaviour in Behaviours(go)) {
					if (go.activeInHierarchy && !destroyed.Contains(go)) {
						StartOnce(behaviour);
						Send(behaviour, "Update");
					}
				}
			}

			List<BoxCollider> boxes = ActiveColliders().ToList();
			HashSet<Tuple<BoxCollider, BoxCollider>> now = new HashSet<Tuple<BoxCollider, BoxCollider>>();
			for (int i = 0; i < boxes.Count; i++) {
				for (int j = i + 1; j < boxes.Count; j++) {
					BoxCollider a = boxes[i];
					BoxCollider b = boxes[j];
					if ((a.isTrigger || b.isTrigger) && a.Overlaps(b)) {
						Tuple<BoxCollider, BoxCollider> pair = Tuple.Create(a, b);
						now.Add(pair);
						if (!touching.Contains(pair)) {
							foreach (MonoBehaviour behaviour in Behaviours(a.gameObject)) {
								Send(behaviour, "OnTriggerEnter", b);
							}
							foreach (MonoBehaviour behaviour in Behaviours(b.gameObject)) {
								Send(behaviour, "OnTriggerEnter", a);
							}
						}
					}
				}
			}
			touching = now;

			objects.RemoveAll(IsDestroyed);
			destroyed.Clear();
			Input.EndFrame();
			if (pendingLevel != null) {
				LoadLevel(pendingLevel);
			}
		}

		internal static IEnumerable<BoxCollider> ActiveColliders () {
			return objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<BoxCollider>());
		}

		static bool IsDestroyed (GameObject go) {
			for (Transform t = go.transform; t != null; t = t.parent) {
				if (destroyed.Contains(t.gameObject)) {
					return true;
				}
			}
			return false;
		}

		static List<MonoBehaviour> Behaviours (GameObject go) {
			return go.components.OfType<MonoBehaviour>().Where(behaviour => behaviour.enabled).ToList();
		}

		static void StartOnce (MonoBehaviour behaviour) {
			if (!behaviour.started) {
				behaviour.started = true;
				Send(behaviour, "Start");
			}
		}

		// Calls the script's own method of that name, private or not, as Unity does.
		static void Send (MonoBehaviour behaviour, string message, params object[] args) {
			MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) {
				return;
			}
			try {
				method.Invoke(behaviour, args);
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}
	}
}
