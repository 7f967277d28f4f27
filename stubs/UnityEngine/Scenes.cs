// Stand-in for UnityEngine.SceneManagement (scenes are the host's builders, see EngineHost).
namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		/// <summary>
		/// Only the name is set; Unity's Scene also has path and build index.
		/// </summary>
		public static Scene GetActiveScene() => new Scene { name = EngineHost.ActiveScene };

		public static void LoadScene(string sceneName) => EngineHost.RequestLoad(sceneName);
	}
}
