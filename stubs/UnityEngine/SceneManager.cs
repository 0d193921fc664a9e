// Stand-in for Unity's UnityEngine.SceneManagement (engine not available here): scenes are builders in Engine.Scenes, loaded at the end of the frame.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	public struct Scene
	{
		internal string _name;

		public string name { get { return _name; } }
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene() { return new Scene { _name = Engine.sceneName }; }

		public static void LoadScene(string sceneName) { Engine.loads.Add(new KeyValuePair<string, bool>(sceneName, false)); }

		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
		{
			Engine.loads.Add(new KeyValuePair<string, bool>(sceneName, mode == LoadSceneMode.Additive));
			return new AsyncOperation();
		}
	}
}
