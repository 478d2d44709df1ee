using UnityEngine;

/// <summary>
/// Holds the flag that stops the enemies; PlayerFire and PlayerFire1 hide the joystick while it is
/// set.
/// </summary>
public class SniperEnemyAI : MonoBehaviour {
	[System.NonSerialized]
	public static bool enemiesStop;
}
