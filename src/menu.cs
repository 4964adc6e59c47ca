/*
 * Holds only a public static int, shared without any instance.
 */
using UnityEngine;

public class menu : MonoBehaviour {
	
	public static int userlevel;
}
