// Stand-in for Unity's Time: the scale of game time against real time.
namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
	}
}
