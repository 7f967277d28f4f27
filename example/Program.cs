// The start: the host's part of Unity. Registers the scenes and prefabs, loads "Home",
// runs frames at 60 a second and takes a player's typed commands (see README).
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Start(System.IO.Path.Combine(Directory.GetCurrentDirectory(), "player.prefs"));
		EngineHost.OnException = e => Console.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n')[0].Trim());
		EngineHost.Frame();
		Console.WriteLine("Home loaded. Commands: tap, wait, load, key, touch, texts, prefs, quit");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] w = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0 || w[0].StartsWith("#"))
			{
				continue;
			}
			if (w[0] == "quit")
			{
				break;
			}
			try
			{
				Console.Write(Command(w));
			}
			catch (Exception e)
			{
				Console.WriteLine("! " + (e.InnerException ?? e).Message);
			}
		}
	}

	// Runs one typed command and returns what it prints.
	public static string Command(string[] w)
	{
		switch (w[0])
		{
		case "tap":
			Tap(w[1], w[2], w.Skip(3).Select(int.Parse).ToArray());
			EngineHost.Frame();
			return "";
		case "wait":
			EngineHost.Run(float.Parse(w[1], System.Globalization.CultureInfo.InvariantCulture));
			return "";
		case "load":
			EngineHost.LoadScene(w[1]);
			EngineHost.Frame();
			return "";
		case "key":
			EngineHost.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1]));
			EngineHost.Frame();
			return "";
		case "touch":
			EngineHost.Touch(Find(w[1]), Find(w[2]));
			EngineHost.Frame();
			return "";
		case "texts":
			return Texts();
		case "prefs":
			return string.Concat(EngineHost.Prefs.Select(p => p.Key + " = " + p.Value + "\n"));
		}
		throw new ArgumentException("unknown command " + w[0]);
	}

	// A tap on a button wired to a public method of the n-th active component of that name: refused
	// when the buttons that call that method (Callers) are all hidden or disabled.
	public static void Tap(string target, string method, int[] args)
	{
		Component c = FindComponent(target);
		GameObject[] callers = Callers(c, method);
		if (callers.Length > 0 && !callers.Any(b => b.activeInHierarchy && (b.GetComponent<Button>() == null || b.GetComponent<Button>().enabled)))
		{
			throw new ArgumentException(target + ": its button is hidden or disabled");
		}
		MethodInfo m = c.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
		if (m == null)
		{
			throw new ArgumentException(c.GetType().Name + " has no " + method + "/" + args.Length);
		}
		object[] p = m.GetParameters().Select((x, i) => x.ParameterType == typeof(bool) ? (object)(args[i] != 0) : Convert.ChangeType(args[i], x.ParameterType)).ToArray();
		m.Invoke(c, p);
	}

	// The scene's onClick wiring, for the buttons that the code hides or disables: the objects that call
	// that method (none: a button always shown). A plate's button is its field; the ad's is the town's
	// pair, or on the tower the game-over window's.
	static GameObject[] Callers(Component c, string method)
	{
		switch (c.GetType().Name + "." + method)
		{
		case "UnitChoicePlate.Button":
			return new[] { ((UnitChoicePlate)c).button.gameObject };
		case "UnitAbrityPlate.Button":
			return new[] { ((UnitAbrityPlate)c).button };
		case "DemonsBonusPlate.Button":
			return new[] { ((DemonsBonusPlate)c).button.gameObject };
		case "ADController.ShowAdMoviewButton":
			GameControoler gameControoler = ((ADController)c).setting.gameControoler;
			if (gameControoler != null)
			{
				return new[] { gameControoler.AdButtonObj };
			}
			return ((ADController)c).adMovieButton;
		}
		return new GameObject[0];
	}

	// "Name" or "Name#n": the n-th scene component of that type name (first when n is left out),
	// the active ones first: a button may call a method of a hidden window, as OpenDungeonWindow does.
	public static Component FindComponent(string target)
	{
		string[] t = target.Split('#');
		int n = t.Length > 1 ? int.Parse(t[1]) : 0;
		Component c = EngineHost.SceneObjects.OrderBy(g => g.activeInHierarchy ? 0 : 1).SelectMany(g => g.GetComponents<Component>())
			.Where(x => x.GetType().Name == t[0]).Skip(n).FirstOrDefault();
		if (c == null)
		{
			throw new ArgumentException("no " + target);
		}
		return c;
	}

	// A component type name, else a tag.
	public static GameObject Find(string target)
	{
		string[] t = target.Split('#');
		int n = t.Length > 1 ? int.Parse(t[1]) : 0;
		GameObject tagged = EngineHost.SceneObjects.Where(g => g.activeInHierarchy && g.tag == t[0]).Skip(n).FirstOrDefault();
		return tagged ?? FindComponent(target).gameObject;
	}

	public static string Texts()
	{
		return string.Concat(EngineHost.SceneObjects.Where(g => g.activeInHierarchy)
			.SelectMany(g => g.GetComponents<Text>()).Where(x => x.enabled && !string.IsNullOrEmpty(x.text))
			.Select(x => Path(x.transform) + ": " + x.text.Replace("\n", " / ") + "\n"));
	}

	static string Path(Transform t)
	{
		return t.parent == null ? t.gameObject.name : Path(t.parent) + "/" + t.gameObject.name;
	}
}
