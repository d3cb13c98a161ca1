using UnityEngine;

/// <summary>
/// Mission clock: RemainingTime counts down from gameTime in scaled time and stops at 0.
/// </summary>
public class Timer : MonoBehaviour {

	public float gameTime = 300;
	public float RemainingTime;

	void Start () {
		RemainingTime = gameTime;
	}

	void Update () {
		RemainingTime = System.Math.Max (0, RemainingTime - Time.deltaTime);
	}
}
