// Plays the game as the start does: the scenes registered, "Home" loaded, frames run, taps.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	/// <summary>
	/// Exceptions raised in game code are collected here instead of failing the frame. NoErrors
	/// reports them.
	/// </summary>
	public static readonly List<Exception> Errors = new List<Exception>();

	// A fresh start: the game's static state as at launch, empty PlayerPrefs, "Home" loaded.
	public static void Start()
	{
		// Statics are reset before anything else so the start sees launch values.
		ResetStatics();
		Errors.Clear();
		EngineHost.Log = s => { };
		EngineHost.OnException = Errors.Add;
		Scenes.Start(null);
		// A fixed seed makes prizes and spawns repeat from run to run.
		EngineHost.Seed(1);
		EngineHost.Frame();
	}

	// The game's static state as at launch, taken before any test runs and put back by ResetStatics.
	static readonly List<(System.Reflection.FieldInfo field, object value)> launch = new[] { typeof(GlobalParam), typeof(GetState), typeof(GetDoropItem), typeof(SkillControoler) }
		.SelectMany(t => t.GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic))
		.Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => (f, Copy(f.GetValue(null)))).ToList();

	static object Copy(object v)
	{
		// Arrays and lists are copied both when captured and when restored, so the game never
		// edits the stored launch values. The copy is shallow, and other values are kept as they
		// are.
		return v is Array a ? a.Clone() : v is System.Collections.IList l ? Activator.CreateInstance(v.GetType(), l) : v;
	}

	public static void ResetStatics()
	{
		foreach ((System.Reflection.FieldInfo field, object value) in launch)
		{
			field.SetValue(null, Copy(value));
		}
	}

	public static void Tap(string target, string method, params int[] args)
	{
		Program.Tap(target, method, args);
		EngineHost.Frame();
	}

	public static void Wait(float seconds)
	{
		EngineHost.Run(seconds);
	}

	public static void Load(string scene)
	{
		EngineHost.LoadScene(scene);
		EngineHost.Frame();
	}

	public static void Touch(string a, string b)
	{
		EngineHost.Touch(Program.Find(a), Program.Find(b));
		EngineHost.Frame();
	}

	public static T Until<T>(Func<T> f) where T : class
	{
		// Gives up with an exception after 900 frames.
		for (int i = 0; i < 900; i++)
		{
			T t = f();
			if (t != null)
			{
				return t;
			}
			EngineHost.Frame();
		}
		throw new Exception("never came");
	}

	public static GameObject Swing() => Until(() => EngineHost.SceneObjects.FirstOrDefault(g => g.activeInHierarchy && g.tag == "playerAttack"));

	// the next enemy within reach
	public static EnemyScript Near() => Until(() => EngineHost.SceneObjects.Where(g => g.tag == "Enemy").Select(g => g.GetComponent<EnemyScript>())
		.FirstOrDefault(e => Math.Abs(e.transform.position.x - Play.Get<PlayerScript>().transform.position.x) < 1f));

	// the player's swings reach the enemy (until it dies)
	public static void Hit(EnemyScript e, bool kill = false)
	{
		// Always swings at least once. With kill it repeats until deadFlg is set.
		do
		{
			EngineHost.Touch(Swing(), e.gameObject);
			EngineHost.Frame();
		} while (kill && !e.deadFlg);
	}

	public static T Get<T>(int n = 0) where T : Component
	{
		// Components are looked up by "TypeName#n", n counting from 0.
		return (T)Program.FindComponent(typeof(T).Name + "#" + n);
	}

	public static string Texts()
	{
		return Program.Texts();
	}

	public static void NoErrors()
	{
		Assert.True(Errors.Count == 0, string.Join("\n", Errors));
	}
}
