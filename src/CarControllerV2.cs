using UnityEngine;

/// <summary>
/// The car's driving controls. The crash popup disables it so that the car no longer answers
/// the player.
/// </summary>
public class CarControllerV2 : MonoBehaviour {
	
}
