// Stand-in for Unity's Collider: the type that trigger messages carry.
namespace UnityEngine
{
	public class Collider : Component
	{
	}
}
