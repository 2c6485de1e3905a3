// Stand-in for the Unity engine: the object model (Object, GameObject, Component, Transform,
// MonoBehaviour) with only the members the game's scripts call. Engine.Frame runs it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
#pragma warning disable 660, 661
	public class Object
	{
		public string name;
		internal bool destroyed;

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return o != null; }

		internal Object Copy() { return (Object)MemberwiseClone(); }

		/// <summary>
		/// The rotation argument is ignored. Passing a Component throws InvalidCastException, where
		/// Unity clones its GameObject and returns the copied component.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject clone = ((GameObject)original).Clone();
			clone.name += "(Clone)";
			clone.transform.position = position;
			return clone;
		}

		/// <summary>
		/// Removes at once, where Unity destroys after the current frame's updates. Only
		/// GameObjects are handled: a component passed here is left in place.
		/// </summary>
		public static void Destroy(Object obj)
		{
			GameObject go = obj as GameObject;
			if (go != null)
				go.Remove();
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject go in Engine.objects)
			{
				T found = go.GetComponent<T>();
				if (found != null && go.activeInHierarchy)
					return found;
			}
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }

		// Calls a message method, private ones included; an exception is logged, as Unity does.
		internal void Call(string message)
		{
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			try
			{
				if (method != null)
					method.Invoke(this, null);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
			}
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class HideInInspector : Attribute { }

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public Transform transform;
		public string tag = "Untagged";
		public int layer;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) { active = value; }

		// Awake runs as the component is added. A TextMesh brings its Renderer, and a BoxCollider
		// takes the size of the renderer already there.
		public T AddComponent<T>() where T : Component
		{
			T component = (T)Activator.CreateInstance(typeof(T));
			BoxCollider box = component as BoxCollider;
			Renderer renderer = GetComponent<Renderer>();
			if (box != null && renderer != null)
				box.size = renderer.bounds.size;
			Attach(component);
			if (component is TextMesh)
				AddComponent<Renderer>();
			return component;
		}

		void Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour != null)
				behaviour.Call("Awake");
		}

		public T GetComponent<T>()
		{
			foreach (Component component in components)
				if (component is T)
					return (T)(object)component;
			return default(T);
		}

		/// <summary>
		/// A missing method is skipped silently, where Unity by default logs an error when no
		/// receiver is found.
		/// </summary>
		public void SendMessage(string methodName)
		{
			foreach (Component component in components.ToArray())
				if (component is MonoBehaviour)
					((MonoBehaviour)component).Call(methodName);
		}

		public static GameObject Find(string name) { return Engine.objects.Find(go => go.name == name && go.activeInHierarchy); }
		/// <summary>
		/// An undefined tag just gives null here; Unity throws.
		/// </summary>
		public static GameObject FindWithTag(string tag) { return Engine.objects.Find(go => go.tag == tag && go.activeInHierarchy); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.objects.FindAll(go => go.tag == tag && go.activeInHierarchy).ToArray(); }

		internal GameObject Clone()
		{
			GameObject copy = new GameObject(name) { tag = tag, layer = layer, active = active };
			copy.transform.localPosition = transform.localPosition;
			copy.transform.eulerAngles = transform.eulerAngles;
			copy.transform.localScale = transform.localScale;
			foreach (Component component in components)
			{
				if (component == transform)
					continue;
				Component copied = (Component)component.Copy();
				if (copied is MonoBehaviour)
					((MonoBehaviour)copied).started = false;
				copy.Attach(copied);
			}
			foreach (Transform child in transform.children)
			{
				GameObject childCopy = child.gameObject.Clone();
				childCopy.transform.parent = copy.transform;
				childCopy.transform.localPosition = child.localPosition;
			}
			return copy;
		}

		internal void Remove()
		{
			destroyed = true;
			Engine.objects.Remove(this);
			foreach (Component component in components)
				component.destroyed = true;
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.Remove();
			if (transform.parent != null)
				transform.parent.children.Remove(transform);
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 eulerAngles;
		public Vector3 localScale = Vector3.one;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		/// <summary>
		/// Adds parent positions only, ignoring parent rotation and scale, which Unity applies.
		/// </summary>
		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		// Keeps the world position, as Unity does.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
				position = world;
			}
		}

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}
}
