// Stand-in for the Unity player's loop: the scene's objects, Awake/OnEnable/Start/Update found by name,
// coroutines, Instantiate and Destroy. The host loads the scene it built and steps it frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public object wait;
			public double since;
			public int frame;
			public bool done;
		}

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static bool loaded;

		/// <summary>
		/// A prefab stays out of the scene: no Find sees it and none of its methods run.
		/// </summary>
		public static void MarkPrefab(GameObject prefab) { prefab.isPrefab = true; }

		/// <summary>
		/// Awake, then OnEnable, for each active object of the scene, before any Start; an inactive one waits
		/// for its first activation.
		/// </summary>
		public static void Load()
		{
			loaded = true;
			foreach (var go in objects.ToArray())
			{
				if (go.transform.parent == null && inScene(go) && go.activeSelf) wake(go);
			}
		}

		/// <summary>
		/// One frame: this frame's keys, Start for what has not started, Update, then the coroutines.
		/// </summary>
		public static void Step(float deltaTime, string typed = "", params KeyCode[] keys)
		{
			Input.NextFrame(typed, keys);
			Time.frameCount++;
			Time.deltaTime = deltaTime;
			Time.now += deltaTime;
			var live = Objects().SelectMany(go => go.components).OfType<MonoBehaviour>().ToList();
			foreach (var c in live)
			{
				if (!c.started && c.awoken && alive(c))
				{
					c.started = true;
					call(c, "Start");
				}
			}
			foreach (var c in live)
			{
				if (c.started && alive(c)) call(c, "Update");
			}
			runRoutines(false);
			runRoutines(true);
		}

		/// <summary>
		/// Destroys every object, prefabs too, and resets the clock and the keys, for a new scene.
		/// </summary>
		public static void Unload()
		{
			foreach (var go in objects.ToArray()) Destroy(go);
			objects.Clear();
			routines.Clear();
			loaded = false;
			Time.frameCount = 0;
			Time.deltaTime = 0;
			Time.now = 0;
			Input.NextFrame("", new KeyCode[0]);
		}

		/// <summary>
		/// The live scene objects that are active in the hierarchy.
		/// </summary>
		internal static IEnumerable<GameObject> Objects()
		{
			return objects.Where(go => inScene(go) && go.activeInHierarchy).ToList();
		}

		internal static void Register(GameObject go) { objects.Add(go); }

		internal static IEnumerable<Object> Find(Type type)
		{
			return Objects().SelectMany(go => go.components).Where(c => type.IsInstanceOfType(c));
		}

		static bool inScene(GameObject go)
		{
			var root = go.transform;
			while (root.parent != null) root = root.parent;
			return !go.destroyed && !root.gameObject.isPrefab;
		}

		static bool alive(Component c) { return !c.destroyed && inScene(c.gameObject) && c.gameObject.activeInHierarchy; }

		static IEnumerable<GameObject> subtree(GameObject go, bool activeOnly)
		{
			yield return go;
			foreach (var child in go.transform.children.ToArray())
			{
				if (activeOnly && !child.gameObject.activeSelf) continue;
				foreach (var g in subtree(child.gameObject, activeOnly)) yield return g;
			}
		}

		static void wake(GameObject root)
		{
			foreach (var go in subtree(root, true).ToList())
			{
				foreach (var c in go.components.ToArray())
				{
					if (alive(c)) enable(c);
				}
			}
		}

		/// <summary>
		/// Awake the first time, then OnEnable unless Awake took the component away.
		/// </summary>
		static void enable(Component c)
		{
			if (!c.awoken)
			{
				c.awoken = true;
				call(c, "Awake");
			}
			if (alive(c)) call(c, "OnEnable");
		}

		internal static void Added(Component c)
		{
			if (loaded && alive(c)) enable(c);
		}

		/// <summary>
		/// Activation wakes the subtree; deactivation stops its coroutines.
		/// </summary>
		internal static void ActiveChanged(GameObject go, bool nowActive)
		{
			if (!loaded || !inScene(go)) return;
			if (nowActive)
			{
				wake(go);
				return;
			}
			foreach (var g in subtree(go, false))
			{
				foreach (var c in g.components.OfType<MonoBehaviour>()) StopCoroutines(c);
			}
		}

		internal static void Destroy(Object obj)
		{
			if (obj == null) return;
			var go = obj as GameObject;
			var component = obj as Component;
			if (go != null)
			{
				foreach (var g in subtree(go, false).ToList())
				{
					foreach (var c in g.components.ToArray()) Destroy(c);
					g.destroyed = true;
					objects.Remove(g);
				}
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			}
			else if (component != null)
			{
				component.destroyed = true;
				if (!(component is Transform)) component.gameObject.components.Remove(component);
				if (component is MonoBehaviour) StopCoroutines((MonoBehaviour)component);
			}
			else
			{
				obj.destroyed = true;
			}
		}

		/// <summary>
		/// Copies the whole hierarchy with its components and their public and [SerializeField] fields;
		/// references into the copied hierarchy point at the copy. Awake runs on the copy.
		/// </summary>
		internal static T Instantiate<T>(T original) where T : Object
		{
			var source = original as GameObject ?? ((Component)(Object)original).gameObject;
			var map = new Dictionary<Object, Object>();
			var copy = clone(source, null, map);
			copy.name = source.name + "(Clone)";
			foreach (var pair in map)
			{
				if (pair.Key is Component) copyFields(pair.Key, pair.Value, map);
			}
			if (loaded && inScene(copy) && copy.activeSelf) wake(copy);
			return (T)map[original];
		}

		static GameObject clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
			copy.tag = source.tag;
			copy.active = source.active;
			map[source] = copy;
			map[source.transform] = copy.transform;
			if (parent != null) copy.transform.SetParent(parent);
			foreach (var c in source.components)
			{
				if (!(c is Transform)) map[c] = copy.Add(c.GetType());
			}
			foreach (var child in source.transform.children) clone(child.gameObject, copy.transform, map);
			return copy;
		}

		static void copyFields(Object source, Object copy, Dictionary<Object, Object> map)
		{
			for (var type = source.GetType(); type != typeof(Object); type = type.BaseType)
			{
				foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (field.IsInitOnly || !(field.IsPublic || field.IsDefined(typeof(SerializeField), false))) continue;
					field.SetValue(copy, remap(field.GetValue(source), map));
				}
			}
		}

		static object remap(object value, Dictionary<Object, Object> map)
		{
			var obj = value as Object;
			if (obj is object) return map.TryGetValue(obj, out var mapped) ? mapped : obj;
			var array = value as Array;
			if (array == null) return value;
			var copy = (Array)array.Clone();
			for (int i = 0; i < copy.Length; i++) copy.SetValue(remap(copy.GetValue(i), map), i);
			return copy;
		}

		/// <summary>
		/// The method of that name and parameter count on the type or its nearest base, whatever its access.
		/// </summary>
		internal static MethodInfo Method(Type type, string name, int parameters)
		{
			var key = (type, name, parameters);
			if (!methods.TryGetValue(key, out var found))
			{
				for (var t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
				}
				methods[key] = found;
			}
			return found;
		}

		/// <summary>
		/// As in Unity, an exception in a script is logged and the frame goes on.
		/// </summary>
		internal static void Invoke(object target, MethodInfo method, params object[] args)
		{
			try
			{
				method.Invoke(target, args.Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
		}

		static void call(Component c, string name)
		{
			if (!(c is MonoBehaviour)) return;
			var method = Method(c.GetType(), name, 0);
			if (method != null) Invoke(c, method);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			var routine = new Routine { owner = owner, body = body };
			routines.Add(routine);
			advance(routine);
			return new Coroutine();
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (var r in routines)
			{
				if (ReferenceEquals(r.owner, owner)) r.done = true;
			}
		}

		static void advance(Routine r)
		{
			bool more;
			try
			{
				more = r.body.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogException(e);
				more = false;
			}
			r.done |= !more;
			r.wait = more ? r.body.Current : null;
			r.since = Time.now;
			r.frame = Time.frameCount;
		}

		static bool ready(Routine r, bool endOfFrame)
		{
			if (r.wait is WaitForEndOfFrame) return endOfFrame;
			if (endOfFrame || r.frame == Time.frameCount) return false;
			var seconds = r.wait as WaitForSeconds;
			if (seconds != null) return Time.now - r.since >= seconds.seconds - 1e-6;
			var until = r.wait as WaitUntil;
			return until == null || until.predicate();
		}

		static void runRoutines(bool endOfFrame)
		{
			foreach (var r in routines.ToArray())
			{
				if (!r.done && ready(r, endOfFrame)) advance(r);
			}
			routines.RemoveAll(r => r.done);
		}
	}
}
