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
		// Only the first stack line is kept, so each engine exception prints as a single line.
		EngineHost.OnException = e => Console.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n')[0].Trim());
		EngineHost.Frame();
		Console.WriteLine("Home loaded. Commands: tap, wait, load, key, touch, texts, prefs, quit");
		string line;
		// ReadLine returns null at the end of input, which ends the session the same way "quit"
		// does.
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0 || words[0].StartsWith("#"))
			{
				continue;
			}
			if (words[0] == "quit")
			{
				break;
			}
			try
			{
				Console.Write(Command(words));
			}
			catch (Exception e)
			{
				// Tap calls the game through reflection, which wraps the game's own exception, so
				// the inner message is the one shown.
				Console.WriteLine("! " + (e.InnerException ?? e).Message);
			}
		}
	}

	// Runs one typed command and returns what it prints.
	public static string Command(string[] words)
	{
		switch (words[0])
		{
		case "tap":
			// Words from the fourth on are the method's integer arguments; a word that is not an
			// integer fails here, before anything is tapped.
			Tap(words[1], words[2], words.Skip(3).Select(int.Parse).ToArray());
			EngineHost.Frame();
			return "";
		case "wait":
			EngineHost.Run(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture));
			return "";
		case "load":
			EngineHost.LoadScene(words[1]);
			EngineHost.Frame();
			return "";
		case "key":
			EngineHost.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
			EngineHost.Frame();
			return "";
		case "touch":
			EngineHost.Touch(Find(words[1]), Find(words[2]));
			EngineHost.Frame();
			return "";
		case "texts":
			return Texts();
		case "prefs":
			return string.Concat(EngineHost.Prefs.Select(p => p.Key + " = " + p.Value + "\n"));
		}
		throw new ArgumentException("unknown command " + words[0]);
	}

	// A tap on a button wired to a public method of the n-th active component of that name: refused
	// when the buttons that call that method (Callers) are all hidden or disabled.
	public static void Tap(string target, string method, int[] args)
	{
		Component component = FindComponent(target);
		GameObject[] callers = Callers(component, method);
		// The tap is refused only when the method has known callers and none is active with an
		// enabled Button; a caller without a Button component counts as usable.
		if (callers.Length > 0 && !callers.Any(b => b.activeInHierarchy && (b.GetComponent<Button>() == null || b.GetComponent<Button>().enabled)))
		{
			throw new ArgumentException(target + ": its button is hidden or disabled");
		}
		// The first public method with that name and argument count wins, so overloads with the
		// same count are told apart by order only.
		MethodInfo methodInfo = component.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
		if (methodInfo == null)
		{
			throw new ArgumentException(component.GetType().Name + " has no " + method + "/" + args.Length);
		}
		// A bool parameter takes 0 as false and any other number as true; other types go through
		// Convert, so "3" reaches a float parameter as 3f.
		object[] parameters = methodInfo.GetParameters().Select((x, i) => x.ParameterType == typeof(bool) ? (object)(args[i] != 0) : Convert.ChangeType(args[i], x.ParameterType)).ToArray();
		methodInfo.Invoke(component, parameters);
	}

	// The scene's onClick wiring, for the buttons that the code hides or disables: the objects that call
	// that method (none: a button always shown). A plate's button is its field; the ad's is the town's
	// pair, or on the tower the game-over window's.
	static GameObject[] Callers(Component component, string method)
	{
		switch (component.GetType().Name + "." + method)
		{
		case "UnitChoicePlate.Button":
			return new[] { ((UnitChoicePlate)component).button.gameObject };
		case "UnitAbrityPlate.Button":
			return new[] { ((UnitAbrityPlate)component).button };
		case "DemonsBonusPlate.Button":
			return new[] { ((DemonsBonusPlate)component).button.gameObject };
		case "ADController.ShowAdMoviewButton":
			GameControoler gameControoler = ((ADController)component).setting.gameControoler;
			if (gameControoler != null)
			{
				return new[] { gameControoler.AdButtonObj };
			}
			// Used when the scene has no GameControoler, as on the home screen.
			return ((ADController)component).adMovieButton;
		}
		return new GameObject[0];
	}

	// "Name" or "Name#n": the n-th scene component of that type name (first when n is left out),
	// the active ones first: a button may call a method of a hidden window, as OpenDungeonWindow does.
	public static Component FindComponent(string target)
	{
		string[] parts = target.Split('#');
		// "MaterialPlate#2" skips two matches and takes the third; a non-numeric suffix throws.
		int index = parts.Length > 1 ? int.Parse(parts[1]) : 0;
		// OrderBy is stable, so scene order is kept within the active group and within the
		// inactive group.
		Component component = EngineHost.SceneObjects.OrderBy(g => g.activeInHierarchy ? 0 : 1).SelectMany(g => g.GetComponents<Component>())
			.Where(x => x.GetType().Name == parts[0]).Skip(index).FirstOrDefault();
		if (component == null)
		{
			throw new ArgumentException("no " + target);
		}
		return component;
	}

	// A component type name, else a tag.
	public static GameObject Find(string target)
	{
		string[] parts = target.Split('#');
		int index = parts.Length > 1 ? int.Parse(parts[1]) : 0;
		// Tags are matched only on active objects; a name with no tagged match falls back to
		// component lookup, which throws when nothing matches.
		GameObject tagged = EngineHost.SceneObjects.Where(g => g.activeInHierarchy && g.tag == parts[0]).Skip(index).FirstOrDefault();
		return tagged ?? FindComponent(target).gameObject;
	}

	public static string Texts()
	{
		// Only enabled, non-empty Texts on active objects are listed, one per line, with their own
		// line breaks shown as " / ".
		return string.Concat(EngineHost.SceneObjects.Where(g => g.activeInHierarchy)
			.SelectMany(g => g.GetComponents<Text>()).Where(x => x.enabled && !string.IsNullOrEmpty(x.text))
			.Select(x => Path(x.transform) + ": " + x.text.Replace("\n", " / ") + "\n"));
	}

	static string Path(Transform t)
	{
		// For example "Canvas/YesNoWindow/label", from the root down.
		return t.parent == null ? t.gameObject.name : Path(t.parent) + "/" + t.gameObject.name;
	}
}
