// Stand-in for the Unity player loop: the host's side of the engine (scenes, frames, input, contacts).
//
// API (all static, namespace UnityEngine):
//   Reset()                                   forget every object, scene, prefab, invoke, coroutine, key, contact;
//                                             time 0, timeScale 1, PlayerPrefs empty in memory, Screen/Application
//                                             defaults restored (Log and OnException are kept)
//   RegisterScene(string name, Action build)  build creates the scene's objects (new GameObject, AddComponent, fields);
//                                             Awake runs when build returns, as Unity's scene load does
//   LoadScene(string name)                    load at once (SceneManager.LoadScene in a frame waits for its end)
//   GameObject Prefab(string name, Action<GameObject> build = null)
//                                             an asset: it and everything created in build are not in the scene
//                                             (no Awake/Start/Update, not found, kept across loads); Instantiate copies
//                                             it into the scene
//   RegisterPrefab(string path, GameObject prefab)   what Resources.Load(path) returns
//   Frame(float realDelta = 1/60)             one frame: Start, Update, coroutines, Invokes, Rigidbody2D motion,
//                                             end-of-frame Destroy, then a scene load asked for during the frame
//   Run(float seconds)                        frames at 60 per second of real time
//   PressKey(KeyCode key)                     Input.GetKeyDown(key) is true during the next frame
//   Touch(a, b)                               a contact of two objects: OnTriggerEnter2D(other collider)
//                                             when either collider is a trigger, else OnCollisionEnter2D(Collision2D),
//                                             to both sides; Rigidbody2D.IsTouching holds from then on
//   Seed(int seed)                            seeds UnityEngine.Random
//   Action<string> Log                        where Debug.Log goes (default Console.WriteLine)
//   Action<Exception> OnException             a game callback's exception in a frame (default: printed through Log)
//   string PrefsFile                          PlayerPrefs file (null = memory only); setting it loads the file, and
//                                             every Set/Delete/Save writes it back
//   IReadOnlyDictionary<string, object> Prefs the PlayerPrefs store (int, float or string values)
//   IEnumerable<GameObject> SceneObjects      live scene objects in creation order
//   string ActiveScene                        the loaded scene's name
// Screen.width/height, Application.dataPath and Application.systemLanguage are settable directly.
// UI objects: new GameObject(name, typeof(RectTransform)) or AddComponent<RectTransform>() swaps in a RectTransform.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		internal sealed class Delayed
		{
			internal MonoBehaviour owner;
			internal string method;
			internal double time;
			internal bool dead;
		}

		public static Action<string> Log = Console.WriteLine;
		public static Action<Exception> OnException = e => Log?.Invoke("Exception: " + e);

		internal static readonly List<GameObject> sceneObjects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		internal static readonly List<MonoBehaviour> unawoken = new List<MonoBehaviour>(), unstarted = new List<MonoBehaviour>();
		internal static readonly List<Delayed> invokes = new List<Delayed>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(Object obj, double time)> destroys = new List<(Object, double)>();
		static readonly HashSet<(GameObject, GameObject)> contacts = new HashSet<(GameObject, GameObject)>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static HashSet<KeyCode> keysPending = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static int defer, assetDepth, frameCount;
		internal static double now;
		static bool inFrame;
		static string pendingScene;
		static readonly HashSet<MonoBehaviour> waking = new HashSet<MonoBehaviour>();
		// what a service reports on the next frame (an ad's result)
		internal static Action nextFrame;

		public static string ActiveScene { get; private set; } = "";

		public static IEnumerable<GameObject> SceneObjects => sceneObjects.Where(g => !g.destroyed).ToList();

		public static IReadOnlyDictionary<string, object> Prefs => PlayerPrefs.store;

		public static string PrefsFile
		{
			get => PlayerPrefs.file;
			set => PlayerPrefs.Open(value);
		}

		public static void Reset()
		{
			ClearScene();
			scenes.Clear();
			prefabs.Clear();
			keysPending.Clear();
			keysDown.Clear();
			defer = assetDepth = frameCount = 0;
			now = 0;
			inFrame = false;
			ActiveScene = "";
			Time.deltaTime = 0f;
			Time.timeScale = 1f;
			PlayerPrefs.Open(null);
			Random.rng = new System.Random();
			Screen.width = 750;
			Screen.height = 1334;
			Application.dataPath = Environment.CurrentDirectory + "/Data";
			Application.systemLanguage = SystemLanguage.English;
			nextFrame = null;
			Advertisements.Advertisement.initialized = false;
			Advertisements.Advertisement.NextResult = Advertisements.ShowResult.Finished;
			GoogleMobileAd.IsInited = false;
		}

		public static void Seed(int seed) => Random.rng = new System.Random(seed);

		public static void RegisterScene(string name, Action build) => scenes[name] = build;

		public static void RegisterPrefab(string path, GameObject prefab) => prefabs[path] = prefab;

		public static GameObject Prefab(string name, Action<GameObject> build = null)
		{
			assetDepth++;
			try
			{
				var prefab = new GameObject(name);
				build?.Invoke(prefab);
				return prefab;
			}
			finally
			{
				assetDepth--;
			}
		}

		static Action Build(string name) => scenes.TryGetValue(name, out var build) ? build
			: throw new ArgumentException("Scene '" + name + "' is not registered (EngineHost.RegisterScene).");

		internal static void RequestLoad(string name)
		{
			Build(name);
			if (inFrame)
			{
				pendingScene = name;
			}
			else
			{
				LoadScene(name);
			}
		}

		public static void LoadScene(string name)
		{
			var build = Build(name);
			sceneObjects.ForEach(Kill);
			ClearScene();
			ActiveScene = name;
			defer++;
			try
			{
				build();
			}
			finally
			{
				defer--;
			}
			Wake();
		}

		static void ClearScene()
		{
			sceneObjects.Clear();
			components.Clear();
			unawoken.Clear();
			unstarted.Clear();
			invokes.Clear();
			coroutines.Clear();
			destroys.Clear();
			contacts.Clear();
			pendingScene = null;
		}

		public static void Frame(float realDelta = 1f / 60f)
		{
			inFrame = true;
			frameCount++;
			Time.deltaTime = realDelta * Time.timeScale;
			now += Time.deltaTime;
			(keysDown, keysPending) = (keysPending, keysDown);
			keysPending.Clear();
			StartPending();
			var later = nextFrame;
			nextFrame = null;
			try
			{
				later?.Invoke();
			}
			catch (Exception e)
			{
				Report(e);
			}
			foreach (var b in components.OfType<MonoBehaviour>().ToList().Where(b => b.started && b.isActiveAndEnabled))
			{
				Call(b, "Update");
			}
			foreach (var c in coroutines.ToList().Where(c => !c.dead))
			{
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy)
				{
					c.dead = true;
				}
				else if (c.frame < frameCount && now >= c.wake)
				{
					Step(c);
				}
			}
			coroutines.RemoveAll(c => c.dead);
			foreach (var d in invokes.Where(d => d.time <= now).OrderBy(d => d.time).ToList().Where(d => !d.dead))
			{
				d.dead = true;
				if (!d.owner.destroyed)
				{
					Call(d.owner, d.method);
				}
			}
			invokes.RemoveAll(d => d.dead);
			foreach (var body in components.OfType<Rigidbody2D>().Where(r => !r.destroyed && r.gameObject.activeInHierarchy))
			{
				var p = body.transform.position;
				body.transform.position = new Vector3(p.x + body.velocity.x * Time.deltaTime, p.y + body.velocity.y * Time.deltaTime, p.z);
			}
			foreach (var (obj, _) in destroys.Where(d => d.time <= now).ToList())
			{
				DestroyNow(obj);
			}
			destroys.RemoveAll(d => d.time <= now);
			sceneObjects.RemoveAll(g => g.destroyed);
			components.RemoveAll(c => c.destroyed);
			unawoken.RemoveAll(b => b.destroyed);
			unstarted.RemoveAll(b => b.destroyed);
			contacts.RemoveWhere(p => p.Item1.destroyed || p.Item2.destroyed);
			keysDown.Clear();
			inFrame = false;
			if (pendingScene != null)
			{
				LoadScene(pendingScene);
			}
		}

		// Start of every behaviour that hasn't had it: before its first Update or contact, as in Unity's frame.
		static void StartPending()
		{
			foreach (var b in unstarted.ToList().Where(b => b.awoken && b.isActiveAndEnabled))
			{
				b.started = true;
				unstarted.Remove(b);
				Call(b, "Start");
			}
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds * 60f); i > 0; i--)
			{
				Frame();
			}
		}

		public static void PressKey(KeyCode key) => keysPending.Add(key);

		public static void Touch(GameObject a, GameObject b)
		{
			StartPending();
			contacts.Add((a, b));
			Contact(a, b);
		}

		internal static bool Touching(GameObject g) => contacts.Any(p => p.Item1 == g || p.Item2 == g);

		// Disabled colliders and inactive objects report nothing, as in Unity's physics.
		static void Contact(GameObject a, GameObject b)
		{
			var (ca, cb) = (a.GetComponent<Collider2D>(), b.GetComponent<Collider2D>());
			if (!a.activeInHierarchy || !b.activeInHierarchy || (ca != null && !ca.enabled) || (cb != null && !cb.enabled))
			{
				return;
			}
			bool trigger = (ca != null && ca.isTrigger) || (cb != null && cb.isTrigger);
			var message = trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D";
			Message(a, message, trigger ? cb : (object)new Collision2D(b, cb));
			Message(b, message, trigger ? ca : (object)new Collision2D(a, ca));
		}

		static void Message(GameObject g, string message, object arg)
		{
			foreach (var b in g.comps.OfType<MonoBehaviour>().ToList().Where(b => b.isActiveAndEnabled))
			{
				Call(b, message, arg);
			}
		}

		internal static void Added(Component c)
		{
			components.Add(c);
			if (c is MonoBehaviour b)
			{
				unawoken.Add(b);
				unstarted.Add(b);
				Wake();
			}
		}

		// Awake of every behaviour on an active object that hasn't had it, unless a scene build or a copy is running.
		// An object made in an Awake wakes at once; the scene's others, already queued, keep their turn.
		internal static void Wake()
		{
			if (defer > 0)
			{
				return;
			}
			var queue = unawoken.Where(b => !waking.Contains(b)).ToList();
			waking.UnionWith(queue);
			foreach (var b in queue)
			{
				waking.Remove(b);
				if (!b.awoken && !b.destroyed && b.gameObject.activeInHierarchy)
				{
					b.awoken = true;
					unawoken.Remove(b);
					Call(b, "Awake");
				}
			}
		}

		internal static void ActivityChanged()
		{
			Wake();
			foreach (var c in coroutines.Where(c => !c.owner.gameObject.activeInHierarchy))
			{
				c.dead = true;
			}
		}

		internal static void Destroy(Object obj, float delay)
		{
			if (!(obj is null))
			{
				destroys.Add((obj, now + delay));
			}
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed)
			{
				return;
			}
			switch (obj)
			{
				case GameObject g:
					g.transform.parentT?.children.Remove(g.transform);
					g.transform.parentT = null;
					Kill(g);
					break;
				case Transform _:
					break;
				case Component c:
					c.gameObject.comps.Remove(c);
					c.destroyed = true;
					break;
				default:
					obj.destroyed = true;
					break;
			}
		}

		static void Kill(GameObject g)
		{
			g.destroyed = true;
			g.comps.ForEach(c => c.destroyed = true);
			g.transform.children.ForEach(t => Kill(t.gameObject));
		}

		internal static void Step(Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext())
				{
					c.dead = true;
					return;
				}
			}
			catch (Exception e)
			{
				c.dead = true;
				Report(e);
				return;
			}
			c.frame = frameCount;
			c.wake = c.routine.Current is WaitForSeconds w ? now + w.seconds : now;
		}

		// Instance methods by name, private ones too, on the type and its bases.
		internal static MethodInfo Method(Type type, string name, int parameters)
		{
			if (!methods.TryGetValue((type, name, parameters), out var found))
			{
				for (var t = type; t != null && found == null; t = t.BaseType)
				{
					found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
				}
				methods[(type, name, parameters)] = found;
			}
			return found;
		}

		internal static object Call(MonoBehaviour b, string name, params object[] args) =>
			Method(b.GetType(), name, args.Length) is MethodInfo m ? Call(b, m, args) : null;

		internal static object Call(MonoBehaviour b, MethodInfo m, object[] args)
		{
			try
			{
				return m.Invoke(b, args);
			}
			catch (Exception e)
			{
				Report(e);
				return null;
			}
		}

		static void Report(Exception e)
		{
			while (e is TargetInvocationException && e.InnerException != null)
			{
				e = e.InnerException;
			}
			OnException?.Invoke(e);
		}
	}
}
