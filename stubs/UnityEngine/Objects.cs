// Stand-in for the Unity engine (UnityEngine): the objects of a scene, their components and their
// hierarchy, with only the members the game's scripts call. Engine.cs runs the frames.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
#pragma warning disable 660, 661 // == and != follow Unity: a destroyed object equals null
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		public override string ToString() { return name; }

		public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = !a, bNull = !b;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		/// <summary>Clones a GameObject with its children and components, named "name(Clone)".</summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = original.Clone(null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			if (obj) Engine.Destroy(obj);
		}
	}
#pragma warning restore 660, 661

	public sealed class GameObject : Object
	{
		/// <summary>
		/// Any string is accepted here; Unity throws on a tag not defined in the project.
		/// </summary>
		public string tag = "Untagged";
		public readonly Transform transform;
		internal bool activeSelf = true;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform(this);
			Engine.roots.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && !destroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>()
		{
			foreach (Component component in components)
				if (component is T found) return found;
			return default(T);
		}

		/// <summary>Itself first, then its active children, depth first.</summary>
		public T GetComponentInChildren<T>()
		{
			if (!activeInHierarchy) return default(T);
			T own = GetComponent<T>();
			if (own != null) return own;
			foreach (Transform child in transform.children)
			{
				T found = child.gameObject.GetComponentInChildren<T>();
				if (found != null) return found;
			}
			return default(T);
		}

		/// <summary>The first active object of the scene with that name.</summary>
		public static GameObject Find(string name)
		{
			// The name is compared whole here; Unity reads a name containing '/' as a path down
			// the hierarchy.
			foreach (GameObject g in Engine.ActiveObjects())
				if (g.name == name) return g;
			return null;
		}

		internal GameObject Clone(Transform parent)
		{
			GameObject copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			if (!(parent is null)) copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component component in components)
				copy.components.Add(component.CloneFor(copy));
			foreach (Transform child in transform.children)
				child.gameObject.Clone(copy.transform);
			return copy;
		}

		internal void MarkDestroyed()
		{
			destroyed = true;
			foreach (Component component in components) component.destroyed = true;
			foreach (Transform child in transform.children) child.gameObject.MarkDestroyed();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }

		/// <summary>Field values are copied as they are.</summary>
		internal Component CloneFor(GameObject owner)
		{
			// MemberwiseClone is shallow, so a field pointing at another object of the cloned
			// hierarchy still points at the original; Unity's Instantiate redirects such
			// references to the copies.
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			if (copy is Behaviour behaviour) behaviour.started = false;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal bool started;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.InvokeRepeating(this, methodName, time, repeatRate); }
		public void CancelInvoke() { Engine.CancelInvoke(this); }
	}

	public sealed class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		internal Transform(GameObject owner) { gameObject = owner; }

		public Vector3 position
		{
			// Parent scale is left out in both directions here; Unity also multiplies the local
			// position by the parents' scale.
			get { return parentTransform is null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation
		{
			get { return parentTransform is null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		/// <summary>Setting it keeps the world position and rotation.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				Detach();
				parentTransform = value;
				if (value is null) Engine.roots.Add(gameObject);
				else value.children.Add(this);
				// Only world position and rotation are restored; localScale keeps its value,
				// whereas Unity also changes it to keep the world scale.
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		/// <summary>Moves along its own axes.</summary>
		public void Translate(Vector3 translation) { position += TransformDirection(translation); }
		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

		internal void Detach()
		{
			if (parentTransform is null) Engine.roots.Remove(gameObject);
			else parentTransform.children.Remove(this);
		}
	}
}
