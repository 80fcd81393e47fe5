// Stand-in for UnityEngine (engine core): Application and SceneManager (scenes are the builders registered with EngineHost).
namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, WindowsWebPlayer = 5, WindowsEditor = 7,
		IPhonePlayer = 8, Android = 11, LinuxPlayer = 13,
	}

	public static class Application
	{
		public static void Quit() { EngineHost.Quitting = true; }
		public static string loadedLevelName { get { return EngineHost.sceneName; } }
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static bool isEditor { get { return false; } }
		public static bool isPlaying { get { return true; } }
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		internal string sceneName;
		public string name { get { return sceneName; } }
	}

	public static class SceneManager
	{
		// Takes effect at the end of the current frame, or at once outside a frame.
		public static void LoadScene(string sceneName) { EngineHost.LoadScene(sceneName, null); }
		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			AsyncOperation op = new AsyncOperation();
			EngineHost.LoadScene(sceneName, op);
			return op;
		}
		public static Scene GetActiveScene() { return new Scene { sceneName = EngineHost.sceneName }; }
	}
}
