// Stand-in for NGUI's UILabel (NGUI is not served by any registry): a text on the screen.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
}
