// Stand-in for Unity's Transform: position and parent.
namespace UnityEngine
{
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Transform parent;
	}
}
