// Stand-in for Unity's Texture2D: a downloaded image; no pixels are kept.
namespace UnityEngine
{
	public class Texture2D : Texture
	{
	}
}
