// Stand-in for Unity's Rigidbody: only whether physics moves it.
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public bool isKinematic;
	}
}
