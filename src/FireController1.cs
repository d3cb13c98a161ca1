using UnityEngine;

/// <summary>
/// Closes the missile offer opened on the mission's gui1 and lets time run again.
/// </summary>
public class FireController1 : MonoBehaviour {

	public void closeMissileBundle () {
		GetComponent<gui1> ().MissileBundle.SetActive (false);
		Time.timeScale = 1;
	}
}
