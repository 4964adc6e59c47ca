// Stand-in for Unity's AudioSource: no sound plays on these machines.
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
	}
}
