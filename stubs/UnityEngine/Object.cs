// Stand-in for Unity's UnityEngine.Object (the Unity engine is not on these machines).
namespace UnityEngine
{
	public class Object
	{
		public string name;

		public override string ToString() { return name; }
	}
}
