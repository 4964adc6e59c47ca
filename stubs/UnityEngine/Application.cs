// Stand-in for Unity's Application: the game runs as on Android; there is no store or browser here.
namespace UnityEngine
{
	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;

		public static void LoadLevel(string name) { Engine.Load(name); }

		public static AsyncOperation LoadLevelAsync(string name)
		{
			Engine.Load(name);
			return new AsyncOperation();
		}

		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}
}
