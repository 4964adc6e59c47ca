/*
 * Holds only a public static bool, shared without any instance.
 */
using UnityEngine;

public class GameFinishScript : MonoBehaviour {
	
	public static bool comp;
}
