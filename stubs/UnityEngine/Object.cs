// Stand-in for the Unity engine's object model: Object with Unity's null rule, GameObject,
// Component, Behaviour, MonoBehaviour and Transform. Nothing is drawn; objects, components and their
// messages are kept and called as the engine would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// A destroyed object reads as null, as in Unity.
		public static implicit operator bool (Object o) {
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		public static bool operator == (Object a, Object b) {
			bool liveA = a, liveB = b;
			if (!liveA || !liveB) {
				return liveA == liveB;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		/// <summary>
		/// Unity's Equals compares as its == does, so a destroyed object equals null there; this
		/// stub compares references only, so a destroyed object never equals null.
		/// </summary>
		public override bool Equals (object o) {
			return ReferenceEquals(this, o);
		}

		public override int GetHashCode () {
			return base.GetHashCode();
		}

		/// <summary>
		/// Only a GameObject can be copied here: any other Object fails this cast with
		/// InvalidCastException, whereas Unity also instantiates a component and returns the copy's
		/// matching component.
		/// </summary>
		public static Object Instantiate (Object original) {
			GameObject source = (GameObject)original;
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = Copy(source, null, copies);
			foreach (KeyValuePair<Object, Object> pair in copies) {
				if (pair.Key is Component && !(pair.Key is Transform)) {
					CopyFields(pair.Key, pair.Value, copies);
				}
			}
			copy.name = source.name + "(Clone)";
			copy.asset = false;
			Engine.Wake(copy);
			return copy;
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = (GameObject)Instantiate(original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		// The copy is held back as an asset while it is built, so that nothing wakes half copied.
		static GameObject Copy (GameObject source, Transform parent, Dictionary<Object, Object> copies) {
			GameObject copy = new GameObject(source.name);
			copy.asset = parent == null;
			copy.tag = source.tag;
			copy.activeSelf = source.activeSelf;
			copy.transform.Attach(parent);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.rotation = source.transform.rotation;
			copies[source] = copy;
			copies[source.transform] = copy.transform;
			foreach (Component c in source.components) {
				if (!(c is Transform)) {
					Component n = (Component)Activator.CreateInstance(c.GetType());
					copy.Attach(n);
					copies[c] = n;
				}
			}
			foreach (Transform child in source.transform.children) {
				Copy(child.gameObject, copy.transform, copies);
			}
			return copy;
		}

		// Fields are copied as serialized data is: lists and arrays as new copies, references into
		// the copied hierarchy pointed at their copies.
		static void CopyFields (Object source, Object copy, Dictionary<Object, Object> copies) {
			for (Type t = source.GetType(); t != typeof(Component); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object value = f.GetValue(source);
					if (value is Array) {
						Array array = (Array)((Array)value).Clone();
						for (int i = 0; i < array.Length; i++) {
							array.SetValue(Remap(array.GetValue(i), copies), i);
						}
						value = array;
					} else if (value is IList) {
						value = Activator.CreateInstance(value.GetType(), value);
					}
					f.SetValue(copy, Remap(value, copies));
				}
			}
		}

		static object Remap (object value, Dictionary<Object, Object> copies) {
			Object copy;
			if (value is Object && copies.TryGetValue((Object)value, out copy)) {
				return copy;
			}
			return value;
		}

		public static void Destroy (Object obj) {
			Engine.destroying.Add(obj);
		}

		public static void DontDestroyOnLoad (Object target) {
			GameObject g = target is Component ? ((Component)target).gameObject : (GameObject)target;
			g.keep = true;
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf { get; internal set; }
		internal bool asset;
		internal bool keep;
		internal List<Component> components = new List<Component>();
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject (string name) {
			this.name = name;
			activeSelf = true;
			transform = new Transform();
			Attach(transform);
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy {
			get {
				return activeSelf && (transform.parent == null ? !asset : transform.parent.gameObject.activeInHierarchy);
			}
		}

		public void SetActive (bool value) {
			activeSelf = value;
			Engine.Wake(this);
		}

		internal void Attach (Component c) {
			c.owner = this;
			components.Add(c);
			Engine.components.Add(c);
		}

		// A component added gets the values Unity's serializer gives a scene's component.
		public T AddComponent<T> () where T : Component, new() {
			T c = new T();
			if (c is MonoBehaviour) {
				foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public)) {
					if (f.GetValue(c) != null) {
						continue;
					}
					if (f.FieldType == typeof(string)) {
						f.SetValue(c, "");
					} else if (f.FieldType.IsArray) {
						f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
					} else if (typeof(IList).IsAssignableFrom(f.FieldType)) {
						f.SetValue(c, Activator.CreateInstance(f.FieldType));
					}
				}
			}
			Attach(c);
			Engine.Wake(this);
			return c;
		}

		public T GetComponent<T> () {
			foreach (Component c in components) {
				if (c is T) {
					return (T)(object)c;
				}
			}
			return default(T);
		}

		public T GetComponentInChildren<T> () {
			if (!activeSelf) {
				return default(T);
			}
			T found = GetComponent<T>();
			for (int i = 0; found == null && i < transform.childCount; i++) {
				found = transform.GetChild(i).gameObject.GetComponentInChildren<T>();
			}
			return found;
		}

		public void SendMessage (string methodName, object value = null) {
			foreach (Component c in components.ToArray()) {
				Engine.Call(c, methodName, value);
			}
		}

		public static GameObject Find (string name) {
			return Engine.objects.Find(g => g.name == name && g.activeInHierarchy);
		}
	}

	public class Component : Object {
		internal GameObject owner;
		internal bool awoken;
		internal bool started;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }

		public T GetComponent<T> () {
			return owner.GetComponent<T>();
		}

		public T GetComponentInChildren<T> () {
			return owner.GetComponentInChildren<T>();
		}

		public void SendMessage (string methodName, object value = null) {
			owner.SendMessage(methodName, value);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public void Invoke (string methodName, float time) {
			Engine.invokes.Add(new Engine.Invocation { at = Engine.clock + time, target = this, method = methodName });
		}

		public static void print (object message) {
			Debug.Log(message);
		}
	}

	// Parents neither rotate nor scale their children here: world position is the parent's plus
	// the local one.
	public class Transform : Component {
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = Quaternion.identity;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		// Keeps the world position, as Unity does.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				Attach(value);
				position = world;
				Engine.Wake(gameObject);
			}
		}

		internal void Attach (Transform value) {
			if (parentTransform != null) {
				parentTransform.children.Remove(this);
			}
			parentTransform = value;
			if (value != null) {
				value.children.Add(this);
			}
		}

		public int childCount { get { return children.Count; } }

		/// <summary>
		/// An index out of range throws ArgumentOutOfRangeException from the list here, while Unity
		/// throws a UnityException.
		/// </summary>
		public Transform GetChild (int index) {
			return children[index];
		}

		public Transform FindChild (string name) {
			Transform found = this;
			foreach (string part in name.Split('/')) {
				found = found == null ? null : found.children.Find(c => c.name == part);
			}
			return found;
		}
	}
}
