// Stand-in for the Unity engine (namespace UnityEngine): a plain replacement that lets the game's
// scripts run without Unity. Objects, components and transforms, with only the members called.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {

		string objectName = "";

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		// Clones a prefab object with its components and children, active, at the given place.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject prefab = (GameObject)original;
			GameObject copy = prefab.Clone(position - prefab.transform.position);
			copy.name += "(Clone)";
			copy.transform.rotation = rotation;
			copy.SetActive(true);
			return copy;
		}

		// The object goes, with its children, at the end of the frame.
		public static void Destroy (Object obj) {
			PlayerLoop.destroyed.Add((GameObject)obj);
		}
	}

	public sealed class GameObject : Object {

		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; }
		public Transform transform { get; private set; }

		public GameObject (string name) {
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			PlayerLoop.objects.Add(this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent (Type type) {
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		internal GameObject Clone (Vector3 offset) {
			GameObject copy = new GameObject(name);
			copy.tag = tag;
			copy.activeSelf = activeSelf;
			copy.transform.position = transform.position + offset;
			copy.transform.rotation = transform.rotation;
			foreach (Component component in components) {
				if (!(component is Transform)) {
					copy.components.Add(component.CopyTo(copy));
				}
			}
			foreach (Transform child in transform.children.ToList()) {
				child.gameObject.Clone(offset).transform.parent = copy.transform;
			}
			return copy;
		}
	}

	public class Component : Object {

		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public AudioSource audio {
			get { return gameObject.GetComponent<AudioSource>(); }
		}

		public Animation animation {
			get { return gameObject.GetComponent<Animation>(); }
		}

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T>();
		}

		// Field values are copied as they are, as a prefab's are.
		internal Component CopyTo (GameObject owner) {
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
	}

	public class Transform : Component {

		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		// World position; it does not follow the parent.
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) {
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add(this);
				}
			}
		}

		public Vector3 localEulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		// Moves along the transform's own axes.
		public void Translate (float x, float y, float z) {
			position += rotation * new Vector3(x, y, z);
		}

		// Turns about the transform's own axes, in degrees.
		public void Rotate (Vector3 eulers) {
			rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenuAttribute : Attribute {

		public AddComponentMenuAttribute (string menuName) {
		}
	}
}
