// Stand-in for UnityEngine's static services: Time, Application, Screen, Input, Debug, Resources, layers, assets, attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1f;
		public static float time => (float)EngineHost.now;
	}

	public enum SystemLanguage
	{
		Chinese, English, French, German, Japanese, Korean, Spanish, Unknown
	}

	public static class Application
	{
		public static string dataPath { get; set; } = Environment.CurrentDirectory + "/Data";
		public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
		public static string loadedLevelName => EngineHost.ActiveScene;

		public static void LoadLevel(string name) => EngineHost.RequestLoad(name);

		// Stands in for the renderer: a white PNG of the screen's size.
		public static void CaptureScreenshot(string filename)
		{
			var path = Path.GetFullPath(filename);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			int rowBytes = Screen.width * 3 + 1;
			var pixels = Enumerable.Range(0, rowBytes * Screen.height).Select(i => (byte)(i % rowBytes == 0 ? 0 : 255)).ToArray();
			var packed = new MemoryStream();
			using (var zlib = new ZLibStream(packed, CompressionLevel.Optimal))
			{
				zlib.Write(pixels);
			}
			using var file = File.Create(path);
			file.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			Chunk(file, "IHDR", BigEndian(Screen.width).Concat(BigEndian(Screen.height)).Concat(new byte[] { 8, 2, 0, 0, 0 }).ToArray());
			Chunk(file, "IDAT", packed.ToArray());
			Chunk(file, "IEND", Array.Empty<byte>());
		}

		static void Chunk(Stream s, string type, byte[] data)
		{
			var body = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
			uint crc = ~0u;
			foreach (var b in body)
			{
				crc ^= b;
				for (int k = 0; k < 8; k++)
				{
					crc = (crc >> 1) ^ (0xEDB88320u & (0u - (crc & 1u)));
				}
			}
			s.Write(BigEndian(data.Length));
			s.Write(body);
			s.Write(BigEndian((int)~crc));
		}

		static byte[] BigEndian(int v) => new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };
	}

	public static class Screen
	{
		public static int width { get; set; } = 750;
		public static int height { get; set; } = 1334;
	}

	public enum KeyCode
	{
		None = 0, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => EngineHost.keysDown.Contains(key);
	}

	public static class Debug
	{
		public static void Log(object message) => EngineHost.Log?.Invoke(message?.ToString() ?? "Null");

		public static void LogWarning(object message) => Log("Warning: " + message);

		public static void LogError(object message) => Log("Error: " + message);
	}

	public static class LayerMask
	{
		/// <summary>
		/// Unity's NameToLayer returns -1 for a name with no layer; this stub never does, and gives
		/// each new name the next layer: with five entries the first gets 5 + 3 = 8, the next 9.
		/// </summary>
		static readonly Dictionary<string, int> layers = new Dictionary<string, int> { ["Default"] = 0, ["TransparentFX"] = 1, ["Ignore Raycast"] = 2, ["Water"] = 4, ["UI"] = 5 };

		// Names the project settings would define get the free layers from 8 on.
		public static int NameToLayer(string layerName) => layers.TryGetValue(layerName, out var layer) ? layer : layers[layerName] = layers.Count + 3;
	}

	public static class Resources
	{
		public static Object Load(string path) => EngineHost.prefabs.TryGetValue(path, out var prefab) ? prefab : null;
	}

	public sealed class Sprite : Object
	{
	}

	public sealed class Shader : Object
	{
		static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();

		/// <summary>
		/// Unity's Shader.Find returns null when no shader has that name; this stub makes one for
		/// any name and returns that same one afterwards.
		/// </summary>
		public static Shader Find(string name) => shaders.TryGetValue(name, out var s) ? s : shaders[name] = new Shader { name = name };
	}

	public sealed class Material : Object
	{
		public Shader shader { get; set; }
	}

	public sealed class Event
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public readonly Type type;

		public RequireComponent(Type requiredComponent)
		{
			type = requiredComponent;
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName, int order)
		{
		}
	}
}
