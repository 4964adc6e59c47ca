/*
 * Holds only public static ints and strings, shared without any instance.
 */
using UnityEngine;

public class PlayerTimer : MonoBehaviour {
	
	public static int _pos, _yourPos, _player1Pos, _player2Pos, _player3Pos;
	public static string _yourTime, _player1Time, _player2Time, _player3Time;
	public static int _damage;
}
