// Stand-in for UnityEngine's Object/GameObject/Component tree (the real engine can't be had here).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		static bool IsNull(Object o) => o is null || o.destroyed;

		public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);

		public static bool operator !=(Object a, Object b) => !(a == b);

		public static implicit operator bool(Object o) => !IsNull(o);

		public static void Destroy(Object obj) => EngineHost.Destroy(obj, 0f);

		public static void Destroy(Object obj, float t) => EngineHost.Destroy(obj, t);

		public static T Instantiate<T>(T original) where T : Object => Clone(original, null, default);

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Clone(original, position, rotation);

		// Copies the original's whole GameObject tree; Awake of the copy waits until every field is copied.
		static T Clone<T>(T original, Vector3? position, Quaternion rotation) where T : Object
		{
			var source = original as GameObject ?? (original as Component)?.gameObject;
			// Only a GameObject or a Component can be copied here: any other Object, such as a
			// Material, throws, where Unity's Instantiate copies it.
			if (IsNull(source))
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			EngineHost.defer++;
			try
			{
				var root = CopyTree(source, null, map);
				root.name = source.name + "(Clone)";
				foreach (var pair in map.Where(p => p.Key is Component).ToList())
				{
					CopyFields(pair.Key, pair.Value, map);
				}
				if (position.HasValue)
				{
					root.transform.localPosition = position.Value;
					root.transform.localRotation = rotation;
				}
			}
			finally
			{
				EngineHost.defer--;
			}
			EngineHost.Wake();
			return (T)map[original];
		}

		static GameObject CopyTree(GameObject g, Transform parent, Dictionary<object, object> map)
		{
			var copy = new GameObject(g.name, g.transform.GetType()) { tag = g.tag, layer = g.layer, isStatic = g.isStatic, activeSelf = g.activeSelf };
			copy.transform.SetParent(parent, false);
			map[g] = copy;
			map[g.transform] = copy.transform;
			foreach (var c in g.comps.Skip(1))
			{
				map[c] = copy.AddComponent(c.GetType());
			}
			foreach (var child in g.transform.children)
			{
				CopyTree(child.gameObject, copy.transform, map);
			}
			return copy;
		}

		// Unity copies serialized fields only: the engine's own, public ones and [SerializeField] ones.
		static void CopyFields(object from, object to, Dictionary<object, object> map)
		{
			for (var t = from.GetType(); t != typeof(Object); t = t.BaseType)
			{
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && (t.Assembly == typeof(Object).Assembly || f.IsPublic || f.IsDefined(typeof(SerializeField))))
					{
						f.SetValue(to, CopyValue(f.GetValue(from), map));
					}
				}
			}
		}

		static object CopyValue(object value, Dictionary<object, object> map)
		{
			switch (value)
			{
				case Object o:
					return map.TryGetValue(o, out var counterpart) ? counterpart : o;
				case Array a when a.Rank == 1:
					var array = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
					for (int i = 0; i < a.Length; i++)
					{
						array.SetValue(CopyValue(a.GetValue(i), map), i);
					}
					return array;
				case Array a:
					return a.Clone();
				case IList list when list.GetType().IsGenericType && list.GetType().GetGenericTypeDefinition() == typeof(List<>):
					var copy = (IList)Activator.CreateInstance(list.GetType());
					foreach (var item in list)
					{
						copy.Add(CopyValue(item, map));
					}
					return copy;
				// Any other reference, such as a plain serializable class or a Dictionary, stays
				// shared with the original, whereas Unity deep-copies a serializable class and
				// doesn't copy a Dictionary at all.
				default:
					return value;
			}
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> comps = new List<Component>();
		internal readonly bool isAsset = EngineHost.assetDepth > 0;

		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }
		public bool isStatic { get; set; }
		public bool activeSelf { get; internal set; } = true;
		public bool active => activeSelf;
		public bool activeInHierarchy => activeSelf && (transform.parentT is null || transform.parentT.gameObject.activeInHierarchy);
		public Transform transform => (Transform)comps[0];
		public GameObject gameObject => this;

		// new GameObject(name, typeof(RectTransform), ...) gives it a RectTransform, as in Unity.
		public GameObject(string name = "New Game Object", params Type[] components)
		{
			this.name = name;
			comps.Add(new Transform { gameObject = this });
			if (!isAsset)
			{
				EngineHost.sceneObjects.Add(this);
			}
			foreach (var type in components)
			{
				AddComponent(type);
			}
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			if (typeof(Transform).IsAssignableFrom(type))
			{
				return type == typeof(RectTransform) && !(transform is RectTransform) ? ReplaceTransform() : transform;
			}
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (!comps.Any(required.type.IsInstanceOfType))
				{
					AddComponent(required.type);
				}
			}
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			comps.Add(c);
			if (!isAsset)
			{
				EngineHost.Added(c);
			}
			return c;
		}

		Transform ReplaceTransform()
		{
			var old = transform;
			var rect = new RectTransform { gameObject = this, localPosition = old.localPosition, localRotation = old.localRotation, localScale = old.localScale };
			comps[0] = rect;
			rect.SetParent(old.parentT, false);
			old.SetParent(null, false);
			foreach (var child in old.children.ToList())
			{
				child.SetParent(rect, false);
			}
			return rect;
		}

		public T GetComponent<T>() => comps.OfType<T>().FirstOrDefault();

		public T[] GetComponents<T>() => comps.OfType<T>().ToArray();

		public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

		// Self first, then the children depth first; inactive objects are skipped unless asked for.
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var found = new List<T>();
			Collect(this, found, includeInactive);
			return found.ToArray();
		}

		static void Collect<T>(GameObject g, List<T> found, bool includeInactive)
		{
			if (includeInactive || g.activeInHierarchy)
			{
				found.AddRange(g.comps.OfType<T>());
				foreach (var child in g.transform.children)
				{
					Collect(child.gameObject, found, includeInactive);
				}
			}
		}

		public bool CompareTag(string tag) => this.tag == tag;

		/// <summary>
		/// No OnEnable or OnDisable is sent here, unlike Unity's SetActive.
		/// </summary>
		public void SetActive(bool value)
		{
			if (activeSelf != value)
			{
				activeSelf = value;
				EngineHost.ActivityChanged();
			}
		}

		/// <summary>
		/// A method that no behaviour has is skipped silently, unlike Unity, which logs an error
		/// when nothing receives the message.
		/// </summary>
		public void SendMessage(string methodName)
		{
			foreach (var b in comps.OfType<MonoBehaviour>().ToList())
			{
				EngineHost.Call(b, methodName);
			}
		}

		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

		/// <summary>
		/// An undefined tag gives an empty array here, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => EngineHost.sceneObjects.Where(g => !g.destroyed && g.activeInHierarchy && g.tag == tag).ToArray();
	}

	public class Component : Object
	{
		[field: NonSerialized] public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);
	}

	// World values are the parent's plus the local ones (positions and euler angles); scale stays local.
	public class Transform : Component
	{
		[NonSerialized] internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();

		internal Transform()
		{
		}

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);

		public Vector3 position
		{
			get => parentT is null ? localPosition : parentT.position + localPosition;
			set => localPosition = parentT is null ? value : value - parentT.position;
		}

		public Quaternion rotation
		{
			// Adding Euler angles matches Unity's quaternion product only for turns about a single
			// axis.
			get => parentT is null ? localRotation : Quaternion.Euler(parentT.rotation.eulerAngles + localRotation.eulerAngles);
			set => localRotation = parentT is null ? value : Quaternion.Euler(value.eulerAngles - parentT.rotation.eulerAngles);
		}

		public Transform parent
		{
			get => parentT;
			set => SetParent(value, true);
		}

		internal void SetParent(Transform newParent, bool keepWorld)
		{
			var (worldPosition, worldRotation) = (position, rotation);
			parentT?.children.Remove(this);
			parentT = newParent;
			newParent?.children.Add(this);
			if (keepWorld)
			{
				(position, rotation) = (worldPosition, worldRotation);
			}
			EngineHost.ActivityChanged();
		}
	}

	public sealed class RectTransform : Transform
	{
		internal RectTransform()
		{
		}

		public Vector2 anchoredPosition
		{
			// This is just localPosition here, whereas in Unity it is measured from the anchors
			// and differs from localPosition unless anchors and pivots line up.
			get => localPosition;
			set => localPosition = new Vector3(value.x, value.y, localPosition.z);
		}

		public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// Changing this sends no OnEnable or OnDisable, unlike Unity.
		/// </summary>
		public bool enabled { get; set; } = true;

		public bool isActiveAndEnabled => enabled && !destroyed && gameObject.activeInHierarchy;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, started;

		public void Invoke(string methodName, float time)
		{
			if (EngineHost.Method(GetType(), methodName, 0) == null)
			{
				Debug.LogError("Trying to Invoke method: " + GetType().Name + "." + methodName + " couldn't be called.");
				return;
			}
			EngineHost.invokes.Add(new EngineHost.Delayed { owner = this, method = methodName, time = EngineHost.now + time });
		}

		public void CancelInvoke(string methodName)
		{
			foreach (var d in EngineHost.invokes.Where(d => d.owner == this && d.method == methodName))
			{
				d.dead = true;
			}
		}

		public Coroutine StartCoroutine(string methodName) => Begin(methodName, Array.Empty<object>());

		public Coroutine StartCoroutine(string methodName, object value) => Begin(methodName, new[] { value });

		Coroutine Begin(string methodName, object[] args)
		{
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			if (!(EngineHost.Method(GetType(), methodName, args.Length) is MethodInfo m) || !(EngineHost.Call(this, m, args) is IEnumerator routine))
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			var c = new Coroutine { owner = this, method = methodName, routine = routine };
			EngineHost.coroutines.Add(c);
			EngineHost.Step(c);
			return c;
		}

		public void StopCoroutine(string methodName)
		{
			foreach (var c in EngineHost.coroutines.Where(c => c.owner == this && c.method == methodName))
			{
				c.dead = true;
			}
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal string method;
		internal IEnumerator routine;
		internal double wake;
		internal int frame;
		internal bool dead;
	}

	/// <summary>
	/// Only this yield delays a coroutine by time here: any other value, a nested Coroutine
	/// included, resumes it on the next frame, whereas Unity waits for a nested coroutine to
	/// finish.
	/// </summary>
	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
