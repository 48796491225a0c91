// Stand-in for Unity 4's object model: Object, GameObject, Component, Behaviour, MonoBehaviour and
// Transform, with the activation and message rules of the engine (see Host for the frame loop).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>
		/// Even for a component, the whole GameObject is queued; Unity's Destroy on a component
		/// removes just that component.
		/// </summary>
		public static void Destroy (Object obj) { Host.Destroy (obj); }

		public static void DontDestroyOnLoad (Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			if (go != null)
				go.transform.root.gameObject.kept = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool kept, destroyed;
		bool active = true;

		/// <summary>
		/// Any string is accepted; Unity throws for a tag not defined in the project.
		/// </summary>
		public string tag = "Untagged";
		public int layer;

		public GameObject (string name)
		{
			this.name = name;
			AddComponent<Transform> ();
			Host.objects.Add (this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public Animation animation { get { return GetComponent<Animation> (); } }
		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get
			{
				Transform parent = transform.parent;
				return active && !destroyed && (parent == null || parent.gameObject.activeInHierarchy);
			}
		}

		public void SetActive (bool value)
		{
			if (value == active)
				return;
			bool was = activeInHierarchy;
			if (!value)
				Host.Disable (this, was);
			active = value;
			if (value && activeInHierarchy)
				Host.Enable (this);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			if (activeInHierarchy)
				Host.Wake (component);
			return component;
		}

		public T GetComponent<T> () where T : class
		{
			foreach (Component c in components)
				if (c is T found)
					return found;
			return null;
		}

		public T[] GetComponentsInChildren<T> () where T : class
		{
			List<T> found = new List<T> ();
			Collect (transform, found);
			return found.ToArray ();
		}

		static void Collect<T> (Transform t, List<T> found) where T : class
		{
			if (!t.gameObject.activeInHierarchy)
				return;
			foreach (Component c in t.gameObject.components)
				if (c is T item)
					found.Add (item);
			foreach (Transform child in t.children)
				Collect (child, found);
		}

		/// <summary>
		/// A method no script has is skipped silently; Unity's SendMessage logs an error by
		/// default.
		/// </summary>
		public void SendMessage (string methodName, object value = null) { Host.Send (this, methodName, value); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Animation animation { get { return gameObject.animation; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T> () where T : class { return gameObject.GetComponent<T> (); }
		public T[] GetComponentsInChildren<T> () where T : class { return gameObject.GetComponentsInChildren<T> (); }

		// Engine parts: what the object's deactivation and each frame's end do to them
		internal virtual void EngineDisable () { }
		internal virtual void EngineTick (float deltaTime) { }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field: setting it sends no OnEnable or OnDisable, unlike Unity's enabled
		/// property.
		/// </summary>
		public bool enabled = true;
		internal bool awoken, started;
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine (IEnumerator routine) { Host.StartCoroutine (this, routine); }
	}

	public sealed class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				// Local values are kept, so the world position moves; Unity's parent setter keeps
				// the world position instead.
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint (localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint (value); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * value; }
		}

		// The scale the parents and this give, rotation left aside
		public Vector3 lossyScale { get { return parentTransform == null ? localScale : Vector3.Scale (parentTransform.lossyScale, localScale); } }

		public Vector3 TransformPoint (Vector3 point)
		{
			Vector3 v = localPosition + localRotation * Vector3.Scale (localScale, point);
			return parentTransform == null ? v : parentTransform.TransformPoint (v);
		}

		public Vector3 InverseTransformPoint (Vector3 point)
		{
			Vector3 v = Quaternion.Inverse (localRotation) * ((parentTransform == null ? point : parentTransform.InverseTransformPoint (point)) - localPosition);
			return new Vector3 (Divide (v.x, localScale.x), Divide (v.y, localScale.y), Divide (v.z, localScale.z));
		}

		static float Divide (float a, float b) { return b == 0f ? 0f : a / b; }

		public void Rotate (Vector3 eulerAngles) { localRotation = localRotation * Quaternion.Euler (eulerAngles); }

		public Transform FindChild (string childName) { return children.Find (c => c.name == childName); }

		public IEnumerator GetEnumerator () { return new List<Transform> (children).GetEnumerator (); }
	}
}
