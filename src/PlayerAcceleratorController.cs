using UnityEngine;

/// <summary>
/// Accelerometer steering; the settings screen sets its sensitivity and calibration offset.
/// </summary>
public class PlayerAcceleratorController : MonoBehaviour {

	public static float sensitivity = 1f;
	public static Vector2 accelerometerOffset;
}
