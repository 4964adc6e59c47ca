/*
 * Holds only a public static bool, shared without any instance.
 */
using UnityEngine;

public class cube3 : MonoBehaviour {
	
	public static bool nowreset;
}
