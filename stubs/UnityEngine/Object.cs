// Stand-in for the engine's object model (not the engine): objects, game objects, components,
// behaviours with coroutines, and the transform hierarchy with real local and world values.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int nextInstanceID = 1;

		int instanceID = nextInstanceID++;
		internal bool isDestroyed;
		string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public int GetInstanceID() { return instanceID; }

		/// <summary>Destroyed objects compare equal to null, as in the engine.</summary>
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.isDestroyed;
			bool bNull = (object)b == null || b.isDestroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return instanceID; }
		/// <summary>
		/// Unity writes the full type name here, as in "Cube (UnityEngine.GameObject)", while this
		/// stub uses the short name, giving "Cube (GameObject)".
		/// </summary>
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		/// <summary>A copy of a game object (with its children and components, placed in the scene) or of an asset.</summary>
		public static Object Instantiate(Object original)
		{
			GameObject gameObject = original as GameObject;
			if (gameObject != null) return gameObject.CloneIntoScene();
			Component component = original as Component;
			if (component != null) return component.gameObject.CloneIntoScene().GetComponent(component.GetType());
			return original.CloneAsset();
		}

		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

		/// <summary>The first such component on an active object, or null.</summary>
		public static T FindObjectOfType<T>() where T : Component
		{
			List<T> found = Engine.Find<T>();
			return found.Count > 0 ? found[0] : null;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject gameObject = target as GameObject;
			if (gameObject == null && target is Component) gameObject = ((Component)target).gameObject;
			// This marks the root of whatever object is given, while Unity applies
			// DontDestroyOnLoad only to root objects or their components and warns for any other.
			if (gameObject != null) gameObject.transform.root.gameObject.isKeptOnLoad = true;
		}

		internal virtual Object CloneAsset()
		{
			Object copy = (Object)MemberwiseClone();
			Reidentify(copy);
			// A copied asset is named with " (Instance)" here, while Unity's Instantiate appends
			// "(Clone)" to any copy.
			copy.name = name + " (Instance)";
			return copy;
		}

		internal static void Reidentify(Object copy)
		{
			copy.instanceID = nextInstanceID++;
		}
	}

	/// <summary>
	/// Only Plane is declared here, with the value 0, while Unity's enum also has Sphere, Capsule,
	/// Cylinder, Cube and Quad and gives Plane the value 4.
	/// </summary>
	public enum PrimitiveType { Plane }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool isAsset;
		internal bool isKeptOnLoad;
		bool active = true;

		public string tag = "Untagged";
		public int layer;

		public GameObject(string name) : this(name, false) { }

		internal GameObject(string name, bool isAsset)
		{
			this.name = name;
			this.isAsset = isAsset;
			components.Add(new Transform { owner = this });
			if (!isAsset) Engine.Register(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>Engine versions before 5 reached these components through properties.</summary>
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public void SetActive(bool value)
		{
			active = value;
			if (value && !isAsset) Engine.AwakeHierarchy(this);
		}

		public bool CompareTag(string tag) { return this.tag == tag; }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type, true);
			component.owner = this;
			components.Add(component);
			component.OnAdded();
			if (component is MonoBehaviour && !isAsset)
			{
				Engine.behaviours.Add((MonoBehaviour)component);
				if (activeInHierarchy) Engine.Awake((MonoBehaviour)component);
			}
			return component;
		}

		public T GetComponent<T>() where T : class { return GetComponent(typeof(T)) as T; }

		public Component GetComponent(Type type)
		{
			foreach (Component component in components)
			{
				if (type.IsInstanceOfType(component) && !component.isDestroyed) return component;
			}
			return null;
		}

		public T GetComponentInChildren<T>() where T : class
		{
			T[] found = GetComponentsInChildren<T>();
			return found.Length > 0 ? found[0] : null;
		}

		public T[] GetComponentsInChildren<T>() where T : class
		{
			List<T> found = new List<T>();
			Collect(found);
			return found.ToArray();
		}

		void Collect<T>(List<T> found) where T : class
		{
			if (!activeInHierarchy && !isAsset) return;
			foreach (Component component in components)
			{
				if (component is T) found.Add(component as T);
			}
			foreach (Transform child in transform.children) child.gameObject.Collect(found);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] found = FindGameObjectsWithTag(tag);
			return found.Length > 0 ? found[0] : null;
		}

		/// <summary>
		/// A tag that was never defined just finds no objects in this stub, while Unity throws for
		/// an undefined tag.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject gameObject in Engine.objects)
			{
				if (gameObject.tag == tag && gameObject.activeInHierarchy && !gameObject.isDestroyed) found.Add(gameObject);
			}
			return found.ToArray();
		}

		public static GameObject CreatePrimitive(PrimitiveType type)
		{
			GameObject gameObject = new GameObject(type.ToString());
			MeshRenderer renderer = gameObject.AddComponent<MeshRenderer>();
			// the engine's plane is 10 by 10 units
			renderer.size = new Vector3(10f, 0f, 10f);
			// The plane gets a BoxCollider fitted to the 10 by 0 by 10 renderer size. Unity gives
			// its plane primitive a MeshCollider and a MeshFilter instead.
			gameObject.AddComponent<BoxCollider>();
			return gameObject;
		}

		internal GameObject CloneIntoScene()
		{
			GameObject copy = Clone(null);
			copy.name = name + "(Clone)";
			Engine.AwakeHierarchy(copy);
			return copy;
		}

		GameObject Clone(Transform parent)
		{
			GameObject copy = new GameObject(name, false);
			copy.tag = tag;
			copy.layer = layer;
			copy.active = active;
			copy.transform.CopyLocal(transform);
			if (parent != null) copy.transform.SetParent(parent, false);
			for (int i = 1; i < components.Count; i++)
			{
				Component component = components[i].CloneFor(copy);
				copy.components.Add(component);
				if (component is MonoBehaviour) Engine.behaviours.Add((MonoBehaviour)component);
			}
			foreach (Transform child in transform.children) child.gameObject.Clone(copy.transform);
			return copy;
		}

		internal void DestroyHierarchy()
		{
			foreach (Transform child in transform.children.ToArray()) child.gameObject.DestroyHierarchy();
			isDestroyed = true;
			foreach (Component component in components) component.isDestroyed = true;
			if (transform.parent != null) transform.parent.children.Remove(transform);
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T GetComponent<T>() where T : class { return owner.GetComponent<T>(); }
		public Component GetComponent(Type type) { return owner.GetComponent(type); }
		public T GetComponentInChildren<T>() where T : class { return owner.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() where T : class { return owner.GetComponentsInChildren<T>(); }
		public bool CompareTag(string tag) { return owner.tag == tag; }

		internal virtual void OnAdded() { }

		internal virtual Component CloneFor(GameObject newOwner)
		{
			Component copy = (Component)MemberwiseClone();
			Reidentify(copy);
			copy.owner = newOwner;
			copy.OnCloned();
			return copy;
		}

		internal virtual void OnCloned() { }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool isAwakeCalled;
		internal bool isStartCalled;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

		internal override void OnCloned()
		{
			isAwakeCalled = false;
			isStartCalled = false;
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent {
			get { return parentTransform; }
			set { SetParent(value, true); }
		}

		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			Vector3 worldPosition = position;
			Quaternion worldRotation = rotation;
			Vector3 worldScale = lossyScale;
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = newParent;
			if (newParent != null)
			{
				newParent.children.Add(this);
				if (owner.isKeptOnLoad && !newParent.owner.isKeptOnLoad) owner.isKeptOnLoad = false;
			}
			if (worldPositionStays)
			{
				position = worldPosition;
				rotation = worldRotation;
				Vector3 parentScale = newParent != null ? newParent.lossyScale : Vector3.one;
				localScale = new Vector3(Divide(worldScale.x, parentScale.x), Divide(worldScale.y, parentScale.y), Divide(worldScale.z, parentScale.z));
			}
		}

		static float Divide(float a, float b) { return b == 0f ? a : a / b; }

		internal void CopyLocal(Transform other)
		{
			localPosition = other.localPosition;
			localRotation = other.localRotation;
			localScale = other.localScale;
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public int childCount { get { return children.Count; } }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 lossyScale {
			get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 TransformPoint(Vector3 point)
		{
			Vector3 inParent = localPosition + localRotation * Vector3.Scale(localScale, point);
			return parentTransform == null ? inParent : parentTransform.TransformPoint(inParent);
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 inParent = parentTransform == null ? point : parentTransform.InverseTransformPoint(point);
			Vector3 unrotated = Quaternion.Inverse(localRotation) * (inParent - localPosition);
			return new Vector3(unrotated.x / localScale.x, unrotated.y / localScale.y, unrotated.z / localScale.z);
		}

		public void Rotate(Vector3 axis, float angle)
		{
			localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
		}

		/// <summary>
		/// Only a direct child with exactly this name matches, while Unity's Transform.Find also
		/// takes slash-separated paths such as "Arm/Hand".
		/// </summary>
		public Transform Find(string name)
		{
			foreach (Transform child in children)
			{
				if (child.name == name) return child;
			}
			return null;
		}
	}
}
