using UnityEngine;

/// <summary>
/// Keeps the device's present tilt as level; the jet is steered by the tilt measured from it.
/// </summary>
public class AccelerometerCalibrator {

	public static Vector3 level;

	public static void Calliberate () {
		level = Input.acceleration;
	}
}
