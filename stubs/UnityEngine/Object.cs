// Stand-in for the Unity engine: objects, components and the scene hierarchy; see README.md.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }

		// clones the object with its children and their components
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			// Here the cast throws unless a GameObject is passed; Unity also accepts a component
			// and clones its object.
			GameObject clone = Clone((GameObject)original);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		static GameObject Clone(GameObject original) {
			GameObject clone = new GameObject(original.name);
			clone.transform.position = original.transform.position;
			clone.transform.rotation = original.transform.rotation;
			foreach (Component c in original.components) {
				Component copy = (Component)c.MemberwiseClone();
				copy.gameObject = clone;
				clone.components.Add(copy);
			}
			foreach (Transform child in original.transform.children) {
				Clone(child.gameObject).transform.parent = clone.transform;
			}
			return clone;
		}

		// takes the object and its children out of the scene
		public static void Destroy(Object obj) {
			// The object leaves the scene at once here, and anything but a GameObject is ignored;
			// Unity removes a destroyed object or component at the end of the frame.
			if (obj is GameObject go) {
				go.transform.parent = null;
				Unlist(go);
			}
		}

		static void Unlist(GameObject go) {
			Engine.objects.Remove(go);
			foreach (Transform child in go.transform.children) {
				Unlist(child.gameObject);
			}
		}
	}

	public class GameObject : Object {
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name);

		public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();

		public T[] GetComponents<T>() => components.OfType<T>().ToArray();

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
	}

	public class Transform : Component {
		Vector3 _position;
		Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();
		public Quaternion rotation = Quaternion.identity;

		// world position; moving a parent moves its children
		public Vector3 position {
			get => _position;
			set {
				Vector3 delta = value - _position;
				_position = value;
				foreach (Transform child in children) {
					child.position += delta;
				}
			}
		}

		public Transform parent {
			get => _parent;
			set {
				_parent?.children.Remove(this);
				_parent = value;
				value?.children.Add(this);
			}
		}
	}

	public class MonoBehaviour : Component {
		public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

		public static void print(object message) => Debug.Log(message);
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
