// A stand-in for Unity's object model (not the engine): objects, components, transforms and behaviours.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine {

	public class Object {
		static int lastId;
		int id = ++lastId;
		internal bool destroyed;

		internal Object clone () {
			Object copy = (Object)MemberwiseClone();
			copy.id = ++lastId;
			return copy;
		}

		public virtual string name { get; set; }

		public int GetInstanceID () {
			return id;
		}

		/// <summary>
		/// Takes effect at the end of the frame.
		/// </summary>
		public static void Destroy (Object obj) {
			if (obj) {
				Host.toDestroy.Add(obj);
			}
		}

		public static void DontDestroyOnLoad (Object target) {
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			// A child object is left as it is with no message here, whereas Unity logs a warning
			// that DontDestroyOnLoad only works for root GameObjects.
			if (go && go.transform.parent == null) {
				go.scene = Host.dontDestroy;
			}
		}

		public static Object Instantiate (Object original) {
			return Host.instantiate(original);
		}

		public static T Instantiate<T> (T original) where T : Object {
			return (T)Host.instantiate(original);
		}

		/// <summary>
		/// Active components of that type in the loaded scenes, as an array of that type.
		/// </summary>
		public static Object[] FindObjectsOfType (Type type) {
			List<Object> found = new List<Object>();
			foreach (GameObject go in Host.live()) {
				found.AddRange(go.components.FindAll(c => type.IsInstanceOfType(c)));
			}
			Object[] result = (Object[])Array.CreateInstance(type, found.Count);
			found.CopyTo(result);
			return result;
		}

		public static bool operator == (Object a, Object b) {
			bool aNull = a is null || a.destroyed;
			bool bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		public static implicit operator bool (Object obj) {
			return !(obj is null) && !obj.destroyed;
		}

		public override bool Equals (object other) {
			return other is Object o ? this == o : other == null && !this;
		}

		public override int GetHashCode () {
			return id;
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal Transform tr;
		internal Scene scene;

		public string tag = "Untagged";

		public GameObject () : this("New Game Object") {
		}

		public GameObject (string name) {
			this.name = name;
			activeSelf = true;
			scene = Host.building ?? Host.active;
			tr = new Transform();
			tr.go = this;
			components.Add(tr);
			Host.objects.Add(this);
		}

		public Transform transform {
			get { return tr; }
		}

		public GameObject gameObject {
			get { return this; }
		}

		public bool activeSelf { get; internal set; }

		internal bool activeInHierarchy {
			get { return activeSelf && (tr.parent == null || tr.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			if (value == activeSelf) {
				return;
			}
			activeSelf = value;
			if (value) {
				Host.awakePending();
			} else {
				Host.stopRoutines(this);
			}
		}

		public T GetComponent<T> () where T : class {
			foreach (Component c in components) {
				if (c is T t) {
					return t;
				}
			}
			return null;
		}

		/// <summary>
		/// A RectTransform takes the place of the Transform, as in Unity.
		/// </summary>
		public T AddComponent<T> () where T : Component, new() {
			T c = new T();
			c.go = this;
			if (c is Transform t) {
				t.localPosition = tr.localPosition;
				t.localScale = tr.localScale;
				tr.replaceBy(t);
				return c;
			}
			components.Add(c);
			if (c is MonoBehaviour b) {
				Host.behaviours.Add(b);
				if (Host.building == null && Host.isLive(this) && activeInHierarchy) {
					Host.awake(b);
				}
			}
			return c;
		}

		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			if (!Host.message(this, methodName, value) && options == SendMessageOptions.RequireReceiver) {
				Debug.Log("SendMessage " + methodName + " has no receiver!");
			}
		}

		public void BroadcastMessage (string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			if (!broadcast(methodName, parameter) && options == SendMessageOptions.RequireReceiver) {
				Debug.Log("BroadcastMessage " + methodName + " has no receiver!");
			}
		}

		bool broadcast (string methodName, object parameter) {
			bool received = Host.message(this, methodName, parameter);
			foreach (Transform ch in tr) {
				if (ch.gameObject.activeSelf) {
					received |= ch.gameObject.broadcast(methodName, parameter);
				}
			}
			return received;
		}

		/// <summary>
		/// The first active object of that name, in the scenes in load order, then the kept ones.
		/// </summary>
		public static GameObject Find (string name) {
			// A name with a slash is matched whole here, whereas Unity reads it as a path through
			// the hierarchy.
			foreach (GameObject go in Host.live()) {
				if (go.name == name) {
					return go;
				}
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			List<GameObject> found = new List<GameObject>();
			// A tag that is not defined gives an empty array in this stub, unlike Unity, which
			// throws.
			foreach (GameObject go in Host.live()) {
				if (go.tag == tag) {
					found.Add(go);
				}
			}
			return found.ToArray();
		}
	}

	public enum SendMessageOptions {
		RequireReceiver,
		DontRequireReceiver,
	}

	public class Component : Object {
		internal GameObject go;

		public GameObject gameObject {
			get { return go; }
		}

		public Transform transform {
			get { return go.tr; }
		}

		public override string name {
			get { return go.name; }
			set { go.name = value; }
		}

		public T GetComponent<T> () where T : class {
			return go.GetComponent<T>();
		}

		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			go.SendMessage(methodName, value, options);
		}

		public void BroadcastMessage (string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			go.BroadcastMessage(methodName, parameter, options);
		}
	}

	public class Transform : Component, IEnumerable {
		internal Transform parentTr;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent {
			get { return parentTr; }
			set { SetParent(value); }
		}

		/// <summary>
		/// The local position stays as it is; an object taken off its parent stays in its parent's scene.
		/// </summary>
		public void SetParent (Transform p) {
			// Unity's one-argument SetParent keeps the world position and changes the local one;
			// this stub keeps the local position.
			if (parentTr != null) {
				go.scene = Host.sceneOf(go);
				parentTr.children.Remove(this);
			}
			parentTr = p;
			if (p != null) {
				p.children.Add(this);
			}
		}

		/// <summary>
		/// A direct child of that name, active or not.
		/// </summary>
		public Transform Find (string n) {
			// Unity's Transform.Find also takes a slash-separated path to a deeper child; here
			// only a direct child's exact name matches.
			return children.Find(ch => ch.go.name == n);
		}

		public IEnumerator GetEnumerator () {
			return children.ToArray().GetEnumerator();
		}

		internal void replaceBy (Transform t) {
			t.parentTr = parentTr;
			t.children = children;
			if (parentTr != null) {
				parentTr.children[parentTr.children.IndexOf(this)] = t;
			}
			foreach (Transform ch in children) {
				ch.parentTr = t;
			}
			go.components[go.components.IndexOf(this)] = t;
			go.tr = t;
		}
	}

	public class RectTransform : Transform {
		public Rect rect;
	}

	public class MonoBehaviour : Component {
		internal bool awoke;
		internal bool started;

		public Coroutine StartCoroutine (string methodName) {
			IEnumerator routine = (IEnumerator)Host.method(GetType(), methodName, null).Invoke(this, null);
			return Host.startRoutine(this, methodName, routine);
		}

		public Coroutine StartCoroutine (IEnumerator routine) {
			return Host.startRoutine(this, null, routine);
		}

		public void StopCoroutine (string methodName) {
			Host.routines.ForEach(c => c.done |= c.owner == this && c.name == methodName);
		}

		public void StopAllCoroutines () {
			Host.routines.ForEach(c => c.done |= c.owner == this);
		}

		public static void print (object message) {
			Debug.Log(message);
		}
	}

	public sealed class Coroutine {
		internal MonoBehaviour owner;
		internal string name;
		internal IEnumerator routine;
		internal int frame;
		internal float until;
		internal bool done;
	}

	public sealed class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}
}
