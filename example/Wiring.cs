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
		GameObject obj = new GameObject(name);
		if (parent != null)
		{
			obj.transform.parent = parent.transform;
		}
		return obj.AddComponent<T>();
	}

	public static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		GameObject obj = new GameObject(name);
		if (parent != null)
		{
			obj.transform.parent = parent.transform;
		}
		// An inactive object hides everything under it.
		obj.SetActive(active);
		return obj;
	}

	// Fills the empty fields of every game component under the given roots.
	public static void Fill(params GameObject[] roots)
	{
		// The true argument takes in inactive children too, so hidden windows are filled like
		// shown ones.
		List<Component> all = roots.SelectMany(r => r.GetComponentsInChildren<Component>(true)).ToList();
		foreach (Component component in all.ToList())
		{
			// Unity and library components keep the values set in code.
			if (component.GetType().Assembly != game)
			{
				continue;
			}
			foreach (FieldInfo field in Fields(component.GetType()))
			{
				object value = field.GetValue(component);
				Type type = field.FieldType;
				// An empty array counts as unset, like null.
				if (type.IsArray && (value == null || ((Array)value).Length == 0))
				{
					Array array = FillArray(component, field.Name, type.GetElementType(), all);
					if (array != null)
					{
						field.SetValue(component, array);
					}
				}
				else if (!type.IsArray && (value == null || value.Equals(null)))
				{
					object leaf = Leaf(component, field.Name, type, all);
					if (leaf != null)
					{
						field.SetValue(component, leaf);
					}
				}
			}
		}
	}

	static IEnumerable<FieldInfo> Fields(Type type)
	{
		return type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
			.Where(f => f.IsPublic || f.IsDefined(typeof(SerializeField), false));
	}

	static object Leaf(Component owner, string name, Type type, List<Component> all)
	{
		if (type == typeof(GameObject))
		{
			return Obj(name, owner.gameObject);
		}
		if (type == typeof(Sprite))
		{
			return new Sprite();
		}
		// Other types, such as plain classes and abstract components, stay as they are;
		// AddComponent cannot create an abstract type.
		if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
		{
			return null;
		}
		if (type == typeof(Atlas))
		{
			Atlas atlas = Obj(name, owner.gameObject).AddComponent<Atlas>();
			// A hundred sprites, so any sprite index from 0 to 99 can be read.
			atlas.sprite = Enumerable.Range(0, 100).Select(i => new Sprite()).ToArray();
			return atlas;
		}
		if (type.Assembly == game)
		{
			// The first matching game component, or null when the scene has none, in which case
			// the field stays empty.
			return all.FirstOrDefault(x => type.IsInstanceOfType(x));
		}
		if (type == typeof(Transform))
		{
			// Every GameObject already has a Transform, so the new child's own is used.
			return Obj(name, owner.gameObject).transform;
		}
		return Obj(name, owner.gameObject).AddComponent(type);
	}

	static Array FillArray(Component owner, string name, Type elementType, List<Component> all)
	{
		if (elementType.Assembly == game)
		{
			// Every matching component; none gives an empty array, which still replaces a null
			// field.
			Component[] found = all.Where(x => elementType.IsInstanceOfType(x)).ToArray();
			Array copy = Array.CreateInstance(elementType, found.Length);
			Array.Copy(found, copy, found.Length);
			return copy;
		}
		// AudioSource arrays get 100 entries, all others 10.
		int length = elementType == typeof(AudioSource) ? 100 : 10;
		Array array = Array.CreateInstance(elementType, length);
		for (int i = 0; i < length; i++)
		{
			object element = elementType == typeof(Color) ? Color.white : elementType == typeof(Vector3) ? Vector3.zero : elementType == typeof(Vector2) ? (object)Vector2.zero : Leaf(owner, name + i, elementType, all);
			if (element == null)
			{
				// If any element cannot be made, the field is left as it was rather than partly
				// filled.
				return null;
			}
			array.SetValue(element, i);
		}
		return array;
	}
}
