/// <summary>
/// How the player steers the plane.
/// </summary>
public enum PlControl {
	ACCELEROMETER,
	TOUCH
}
