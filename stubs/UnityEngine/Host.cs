// A stand-in for Unity (not the engine): the world, its fixed frames, and the host's API for the player and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine {

	/// <summary>
	/// The host's part, not Unity's: scene builders, a reset of the world, running time, taps and drags.
	/// </summary>
	public static class Host {
		internal const float frameTime = 0.02f;

		// every line logged since the last reset; output also gets each one (the player prints them)
		public static readonly List<string> log = new List<string>();
		public static Action<string> output;
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static bool quit;

		internal static int frame;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		internal static readonly List<Object> toDestroy = new List<Object>();
		internal static readonly List<Animator.Cue> cues = new List<Animator.Cue>();
		internal static readonly List<Scene> scenes = new List<Scene>();
		internal static readonly List<string> toLoad = new List<string>();
		internal static readonly Scene dontDestroy = new Scene("DontDestroyOnLoad");
		internal static Scene building;
		internal static Scene active;
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();

		public static void register (string scene, Action builder) {
			builders[scene] = builder;
		}

		/// <summary>
		/// Destroys everything and sets the time back to zero; saved prefs stay.
		/// </summary>
		public static void reset () {
			foreach (GameObject go in objects) {
				go.destroyed = true;
				go.components.ForEach(c => c.destroyed = true);
			}
			objects.Clear();
			behaviours.Clear();
			routines.Clear();
			toDestroy.Clear();
			cues.Clear();
			scenes.Clear();
			toLoad.Clear();
			builders.Clear();
			building = active = null;
			frame = 0;
			Time.time = 0;
			quit = false;
			log.Clear();
			SceneManager.sceneLoaded = null;
		}

		public static void loadFirst (string scene) {
			SceneManager.LoadSceneAsync(scene, LoadSceneMode.Additive);
			step();
		}

		public static void run (float seconds) {
			for (int i = (int)Math.Round(seconds / frameTime); i > 0 && !quit; i--) {
				step();
			}
		}

		public static void tap (GameObject go) {
			PointerEventData data = new PointerEventData();
			// Handlers go straight to this object's behaviours, with no raycast or collider and no
			// passing to a parent, unlike Unity, where OnMouseDown needs a collider under the
			// pointer and pointer events reach the nearest handler up the hierarchy.
			foreach (string handler in new[] { "OnMouseDown", "OnPointerDown", "OnMouseUp", "OnPointerClick" }) {
				message(go, handler, data);
			}
			step();
		}

		/// <summary>
		/// Drags the object dy pixels upward.
		/// </summary>
		public static void drag (GameObject go, float dy) {
			PointerEventData data = new PointerEventData();
			message(go, "OnBeginDrag", data);
			data.position = new Vector2(0, dy);
			message(go, "OnDrag", data);
			message(go, "OnEndDrag", data);
			step();
		}

		public static Scene[] loadedScenes () {
			return scenes.ToArray();
		}

		/// <summary>
		/// The active objects of a scene in hierarchy order, with their depth.
		/// </summary>
		public static List<(GameObject go, int depth)> shown (Scene scene) {
			List<(GameObject, int)> list = new List<(GameObject, int)>();
			foreach (GameObject root in objects.Where(go => go.scene == scene && go.transform.parent == null).ToArray()) {
				addShown(list, root.transform, 0);
			}
			return list;
		}

		static void addShown (List<(GameObject, int)> list, Transform t, int depth) {
			if (t.gameObject.activeSelf) {
				list.Add((t.gameObject, depth));
				t.children.ForEach(ch => addShown(list, ch, depth + 1));
			}
		}

		static void step () {
			frame++;
			// Each step adds exactly 0.02 s to Time.time, unlike Unity, where frame time follows
			// the real clock; run(1) is 50 steps.
			Time.time = frame * frameTime;
			string[] loads = toLoad.ToArray();
			toLoad.Clear();
			foreach (string scene in loads) {
				load(scene);
			}
			foreach (MonoBehaviour b in behaviours.ToArray()) {
				if (running(b) && !b.started) {
					b.started = true;
					call(b, "Start");
				}
			}
			foreach (MonoBehaviour b in behaviours.ToArray()) {
				if (running(b) && b.started) {
					call(b, "Update");
				}
			}
			foreach (Coroutine c in routines.ToArray()) {
				if (!c.done && frame > c.frame && Time.time + 0.001f >= c.until) {
					advance(c);
				}
			}
			routines.RemoveAll(c => c.done);
			foreach (Animator.Cue cue in cues.ToArray()) {
				if (Time.time + 0.001f >= cue.at) {
					cues.Remove(cue);
					cue.animator.SendMessage(cue.function, cue.parameter);
				}
			}
			while (toDestroy.Count > 0) {
				Object o = toDestroy[0];
				toDestroy.RemoveAt(0);
				destroyNow(o);
			}
		}

		/// <summary>
		/// No enabled flag is checked here, unlike Unity, which gives disabled behaviours no Start
		/// or Update; being awake, active and not destroyed is enough.
		/// </summary>
		static bool running (MonoBehaviour b) {
			return b.awoke && !b.destroyed && b.gameObject.activeInHierarchy;
		}

		static void load (string scene) {
			Scene s = new Scene(scene);
			building = s;
			try {
				builders[scene]();
			} finally {
				building = null;
			}
			scenes.Add(s);
			active = active ?? s;
			awakePending();
			Debug.Log("scene loaded: " + scene);
			SceneManager.sceneLoaded?.Invoke(s, LoadSceneMode.Additive);
		}

		internal static void requestLoad (string scene) {
			if (builders.ContainsKey(scene)) {
				toLoad.Add(scene);
			} else {
				Debug.Log("error: scene '" + scene + "' couldn't be loaded because it is not registered");
			}
		}

		internal static void unload (string scene) {
			Scene s = scenes.Find(x => x.name == scene);
			if (s == null) {
				Debug.Log("error: scene '" + scene + "' is not loaded");
				return;
			}
			scenes.Remove(s);
			foreach (GameObject go in objects.ToArray()) {
				if (go.scene == s && go.transform.parent == null) {
					destroyNow(go);
				}
			}
			if (active == s) {
				active = scenes.FirstOrDefault();
			}
			Debug.Log("scene unloaded: " + scene);
		}

		internal static Scene sceneOf (GameObject go) {
			Transform t = go.transform;
			while (t.parent != null) {
				t = t.parent;
			}
			return t.gameObject.scene;
		}

		internal static bool isLive (GameObject go) {
			Scene s = sceneOf(go);
			return !go.destroyed && (s == dontDestroy || scenes.Contains(s));
		}

		/// <summary>
		/// Active objects of the loaded scenes in load order, then the kept ones.
		/// </summary>
		internal static IEnumerable<GameObject> live () {
			foreach (Scene s in scenes.Append(dontDestroy).ToArray()) {
				foreach (GameObject go in objects.ToArray()) {
					if (!go.destroyed && sceneOf(go) == s && go.activeInHierarchy) {
						yield return go;
					}
				}
			}
		}

		internal static void awakePending () {
			if (building != null) {
				return;
			}
			foreach (MonoBehaviour b in behaviours.ToArray()) {
				if (!b.awoke && !b.destroyed && isLive(b.gameObject) && b.gameObject.activeInHierarchy) {
					awake(b);
				}
			}
		}

		internal static void awake (MonoBehaviour b) {
			b.awoke = true;
			call(b, "Awake");
		}

		static void call (MonoBehaviour b, string name) {
			MethodInfo m = method(b.GetType(), name, null);
			if (m != null) {
				invoke(b, m, null);
			}
		}

		static void invoke (MonoBehaviour b, MethodInfo m, object[] args) {
			try {
				m.Invoke(b, args);
			} catch (TargetInvocationException e) {
				logException(e.InnerException, b.GetType().Name + "." + m.Name);
			}
		}

		static void logException (Exception e, string where) {
			Debug.Log("exception " + e.GetType().Name + ": " + e.Message + " (in " + where + ")");
		}

		/// <summary>
		/// The method of that name, public or private, with at most one parameter that takes the value.
		/// </summary>
		internal static MethodInfo method (Type type, string name, object value) {
			if (!methods.TryGetValue((type, name), out MethodInfo[] found)) {
				found = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1).ToArray();
				methods[(type, name)] = found;
			}
			MethodInfo none = found.FirstOrDefault(m => m.GetParameters().Length == 0);
			MethodInfo one = found.FirstOrDefault(m => m.GetParameters().Length == 1
				&& (value == null || m.GetParameters()[0].ParameterType.IsInstanceOfType(value)));
			return value == null ? none ?? one : one ?? none;
		}

		/// <summary>
		/// Calls the method on each behaviour of an active object; a missing value takes the parameter's default.
		/// </summary>
		internal static bool message (GameObject go, string name, object value) {
			if (!go || !go.activeInHierarchy) {
				return false;
			}
			bool received = false;
			foreach (Component c in go.components.ToArray()) {
				MethodInfo m = c is MonoBehaviour && !c.destroyed ? method(c.GetType(), name, value) : null;
				if (m != null) {
					received = true;
					ParameterInfo[] ps = m.GetParameters();
					object arg = value;
					if (ps.Length == 1 && value == null) {
						arg = ps[0].HasDefaultValue ? ps[0].DefaultValue
							: ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null;
					}
					invoke((MonoBehaviour)c, m, ps.Length == 0 ? null : new[] { arg });
				}
			}
			return received;
		}

		internal static Coroutine startRoutine (MonoBehaviour owner, string name, IEnumerator routine) {
			if (!owner.gameObject.activeInHierarchy) {
				Debug.Log("error: coroutine couldn't be started because the game object '" + owner.name + "' is inactive");
				return null;
			}
			Coroutine c = new Coroutine { owner = owner, name = name, routine = routine, frame = frame };
			routines.Add(c);
			advance(c);
			return c;
		}

		static void advance (Coroutine c) {
			try {
				if (!c.routine.MoveNext()) {
					c.done = true;
					return;
				}
			} catch (Exception e) {
				c.done = true;
				string name = c.name ?? c.routine.GetType().Name.Split('<', '>')[1];
				logException(e, c.owner.GetType().Name + "." + name);
				return;
			}
			c.frame = frame;
			// Only WaitForSeconds delays a coroutine; any other yielded value, such as a nested
			// IEnumerator, waits one step, unlike Unity, which first runs a yielded IEnumerator or
			// Coroutine to its end.
			c.until = c.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
		}

		internal static void stopRoutines (GameObject go) {
			foreach (Coroutine c in routines) {
				for (Transform t = c.owner.transform; t != null; t = t.parent) {
					c.done |= ReferenceEquals(t, go.transform);
				}
			}
		}

		static void destroyNow (Object o) {
			if (o.destroyed) {
				return;
			}
			if (o is GameObject go) {
				foreach (Transform ch in go.transform.children.ToArray()) {
					destroyNow(ch.gameObject);
				}
				go.transform.parent?.children.Remove(go.transform);
				go.components.ForEach(c => c.destroyed = true);
				objects.Remove(go);
			} else if (o is Component c) {
				c.gameObject.components.Remove(c);
			}
			o.destroyed = true;
			behaviours.RemoveAll(b => b.destroyed);
			routines.ForEach(r => r.done |= r.owner.destroyed);
		}

		internal static Object instantiate (Object original) {
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = copyOf(source, null);
			copy.name = source.name + "(Clone)";
			awakePending();
			return original is GameObject ? copy : copy.components[source.components.IndexOf((Component)original)];
		}

		/// <summary>
		/// Copies the object, its components with their field values, and its children.
		/// </summary>
		static GameObject copyOf (GameObject source, Transform parent) {
			GameObject copy = new GameObject(source.name) { tag = source.tag };
			copy.activeSelf = source.activeSelf;
			foreach (Component c in source.components) {
				Component cc = (Component)c.clone();
				cc.go = copy;
				if (cc is Transform t) {
					copy.transform.replaceBy(t);
				} else {
					copy.components.Add(cc);
				}
				if (cc is MonoBehaviour b) {
					b.awoke = b.started = false;
					behaviours.Add(b);
				}
			}
			copy.transform.SetParent(parent);
			foreach (Transform ch in source.transform.children) {
				copyOf(ch.gameObject, copy.transform);
			}
			return copy;
		}
	}
}
