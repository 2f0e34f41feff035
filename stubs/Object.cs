// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform and RectTransform, with only the members that the game and its start use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>
		/// As in Unity, a destroyed object compares equal to null.
		/// </summary>
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static void Destroy(Object obj) { Engine.Destroy(obj); }

		public static T Instantiate<T>(T original) where T : Object { return Engine.Instantiate(original); }

		public static Object FindObjectOfType(Type type) { return Engine.Find(type).FirstOrDefault(); }

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

		public static T[] FindObjectsOfType<T>() where T : Object { return Engine.Find(typeof(T)).Cast<T>().ToArray(); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool isPrefab;
		internal bool active = true;
		public string tag = "Untagged";

		public Transform transform { get; private set; }

		public GameObject(string name) : this(name, Type.EmptyTypes) { }

		/// <summary>
		/// Naming RectTransform among the components makes it this object's transform, as for a UI object.
		/// </summary>
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			Engine.Register(this);
			transform = (Transform)Add(components.Contains(typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform));
			foreach (var type in components)
			{
				if (!typeof(Transform).IsAssignableFrom(type)) AddComponent(type);
			}
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (active == value) return;
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy) Engine.ActiveChanged(this, !was);
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public T[] GetComponentsInChildren<T>()
		{
			var found = new List<T>();
			collect(this, found);
			return found.ToArray();
		}

		static void collect<T>(GameObject go, List<T> found)
		{
			found.AddRange(go.components.OfType<T>());
			foreach (var child in go.transform.children)
			{
				if (child.gameObject.activeSelf) collect(child.gameObject, found);
			}
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		/// <summary>
		/// Adds first what the type's [RequireComponent] asks for and this object lacks.
		/// </summary>
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (!components.Any(c => need.requiredComponent.IsInstanceOfType(c))) AddComponent(need.requiredComponent);
			}
			var component = Add(type);
			Engine.Added(component);
			return component;
		}

		internal Component Add(Type type)
		{
			var component = (Component)Activator.CreateInstance(type, true);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		/// <summary>
		/// Calls the named method, whatever its access, on every component that has it.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			bool received = false;
			foreach (var component in components.ToArray())
			{
				var method = Engine.Method(component.GetType(), methodName, 1);
				if (method == null) continue;
				received = true;
				Engine.Invoke(component, method, value);
			}
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.Objects().FirstOrDefault(go => go.tag == tag);
		}
	}

	public class Component : Object
	{
		internal bool awoken, started;

		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
	}

	/// <summary>
	/// Position is the parent's position plus localPosition; rotation is kept as it is set.
	/// </summary>
	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		[SerializeField] Vector3 local;
		[SerializeField] Quaternion rot = Quaternion.identity;
		[SerializeField] Vector3 scale = Vector3.one;

		public Transform parent { get { return parentTransform; } }

		public Vector3 localPosition { get { return local; } set { local = value; } }

		public Vector3 position
		{
			// Adds the parent's position only and ignores its rotation and scale, unlike Unity,
			// which applies the parent's whole transform.
			get { return parentTransform == null ? local : parentTransform.position + local; }
			set { local = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Quaternion rotation { get { return rot; } set { rot = value; } }

		public Vector3 eulerAngles { get { return rot.eulerAngles; } set { rot = Quaternion.Euler(value); } }

		public Vector3 localScale { get { return scale; } set { scale = value; } }

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		/// <summary>
		/// Keeps the world position, as Unity's SetParent does by default.
		/// </summary>
		public void SetParent(Transform newParent)
		{
			var world = position;
			bool was = gameObject.activeInHierarchy;
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = newParent;
			if (newParent != null) newParent.children.Add(this);
			position = world;
			if (was != gameObject.activeInHierarchy) Engine.ActiveChanged(gameObject, !was);
		}

		public void SetAsLastSibling()
		{
			if (parentTransform == null) return;
			parentTransform.children.Remove(this);
			parentTransform.children.Add(this);
		}

		/// <summary>
		/// Only subtracts the position, unlike Unity, which also undoes rotation and scale.
		/// </summary>
		public Vector3 InverseTransformPoint(Vector3 point) { return point - position; }
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
	}
}
