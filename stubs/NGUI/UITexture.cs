// Stand-in for NGUI's UITexture: a texture shown on the screen.
using UnityEngine;

public class UITexture : MonoBehaviour
{
	public Texture mainTexture;
}
