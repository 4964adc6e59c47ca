// Stand-in for Unity's AsyncOperation: a scene load, always finished.
namespace UnityEngine
{
	public class AsyncOperation
	{
	}
}
