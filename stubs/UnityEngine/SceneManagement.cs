// A stand-in for Unity's scene management (not the engine): scenes are built by the host's registered builders.
namespace UnityEngine.SceneManagement {

	public class Scene {
		public string name { get; }

		internal Scene (string name) {
			this.name = name;
		}
	}

	public enum LoadSceneMode {
		Additive,
	}

	public static class SceneManager {
		public static Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;

		/// <summary>
		/// Loads at the next frame, on top of the loaded scenes.
		/// </summary>
		public static void LoadSceneAsync (string sceneName, LoadSceneMode mode) {
			Host.requestLoad(sceneName);
		}

		public static void UnloadSceneAsync (string sceneName) {
			Host.unload(sceneName);
		}

		/// <summary>
		/// The first loaded scene; once it is unloaded, the first one still loaded.
		/// </summary>
		public static Scene GetActiveScene () {
			return Host.active;
		}
	}
}

namespace UnityEngine.Events {

	public delegate void UnityAction<T0, T1> (T0 arg0, T1 arg1);
}
