// The host's wiring: what a scene file would set in Unity's inspector. Game components are
// created and pointed at each other by the scene functions; every field still empty then gets
// the scene's one component of its type, or a blank UI leaf (Text, Image, Slider, Button,
// plain GameObject ...) as a child of its owner, as the scene file's placeholders would.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Wiring
{
	static readonly Assembly game = typeof(GlobalParam).Assembly;

	// A new object named `name` under `parent` holding T.
	public static T Add<T>(string name, GameObject parent = null) where T : Component
	{
		GameObject g = new GameObject(name);
		if (parent != null)
		{
			g.transform.parent = parent.transform;
		}
		return g.AddComponent<T>();
	}

	public static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		GameObject g = new GameObject(name);
		if (parent != null)
		{
			g.transform.parent = parent.transform;
		}
		g.SetActive(active);
		return g;
	}

	// Fills the empty fields of every game component under the given roots.
	public static void Fill(params GameObject[] roots)
	{
		List<Component> all = roots.SelectMany(r => r.GetComponentsInChildren<Component>(true)).ToList();
		foreach (Component c in all.ToList())
		{
			if (c.GetType().Assembly != game)
			{
				continue;
			}
			foreach (FieldInfo f in Fields(c.GetType()))
			{
				object v = f.GetValue(c);
				Type t = f.FieldType;
				if (t.IsArray && (v == null || ((Array)v).Length == 0))
				{
					Array a = FillArray(c, f.Name, t.GetElementType(), all);
					if (a != null)
					{
						f.SetValue(c, a);
					}
				}
				else if (!t.IsArray && (v == null || v.Equals(null)))
				{
					object leaf = Leaf(c, f.Name, t, all);
					if (leaf != null)
					{
						f.SetValue(c, leaf);
					}
				}
			}
		}
	}

	static IEnumerable<FieldInfo> Fields(Type t)
	{
		return t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
			.Where(f => f.IsPublic || f.IsDefined(typeof(SerializeField), false));
	}

	static object Leaf(Component owner, string name, Type t, List<Component> all)
	{
		if (t == typeof(GameObject))
		{
			return Obj(name, owner.gameObject);
		}
		if (t == typeof(Sprite))
		{
			return new Sprite();
		}
		if (!typeof(Component).IsAssignableFrom(t) || t.IsAbstract)
		{
			return null;
		}
		if (t == typeof(Atlas))
		{
			Atlas atlas = Obj(name, owner.gameObject).AddComponent<Atlas>();
			atlas.sprite = Enumerable.Range(0, 100).Select(i => new Sprite()).ToArray();
			return atlas;
		}
		if (t.Assembly == game)
		{
			return all.FirstOrDefault(x => t.IsInstanceOfType(x));
		}
		if (t == typeof(Transform))
		{
			return Obj(name, owner.gameObject).transform;
		}
		return Obj(name, owner.gameObject).AddComponent(t);
	}

	static Array FillArray(Component owner, string name, Type e, List<Component> all)
	{
		if (e.Assembly == game)
		{
			Component[] found = all.Where(x => e.IsInstanceOfType(x)).ToArray();
			Array a = Array.CreateInstance(e, found.Length);
			Array.Copy(found, a, found.Length);
			return a;
		}
		int n = e == typeof(AudioSource) ? 100 : 10;
		Array r = Array.CreateInstance(e, n);
		for (int i = 0; i < n; i++)
		{
			object element = e == typeof(Color) ? Color.white : e == typeof(Vector3) ? Vector3.zero : e == typeof(Vector2) ? (object)Vector2.zero : Leaf(owner, name + i, e, all);
			if (element == null)
			{
				return null;
			}
			r.SetValue(element, i);
		}
		return r;
	}
}
