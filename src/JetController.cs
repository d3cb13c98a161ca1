using UnityEngine;

/// <summary>
/// Flies the player's jet forward at sp knots, steered by the tilt measured from the calibrated
/// level; touching the runway lands it and it rolls to a stop.
/// </summary>
public class JetController : MonoBehaviour {

	public static bool Landed;
	public float sp = 300;
	public float turnRate = 60;
	public float brake = 40;

	void Start () {
		Landed = false;
	}

	void Update () {
		if (Landed) {
			sp = System.Math.Max (0, sp - brake * Time.deltaTime);
		} else {
			Vector3 tilt = Input.acceleration - AccelerometerCalibrator.level;
			Vector3 angles = transform.eulerAngles;
			transform.eulerAngles = new Vector3 (angles.x - tilt.y * turnRate * Time.deltaTime, angles.y + tilt.x * turnRate * Time.deltaTime, 0);
		}
		transform.Translate (Vector3.forward * sp * Time.deltaTime);
	}

	void OnCollisionEnter (Collision col) {
		if (col.gameObject.tag == "Runway") {
			Landed = true;
			// Rolls level along the runway.
			transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, 0);
		}
	}
}
