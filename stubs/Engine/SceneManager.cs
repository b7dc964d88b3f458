// Stand-in for UnityEngine.SceneManagement: scenes are builders registered by Host; a load takes effect at the end of the frame.
namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		// The last call in a frame wins.
		public static void LoadScene(string sceneName) { Host.RequestScene(sceneName); }
		public static Scene GetActiveScene() { return new Scene { name = Host.activeScene }; }
	}
}
