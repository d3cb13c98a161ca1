using UnityEngine;

/// <summary>
/// Switches between the first and the second camera view; c is true while the second is on.
/// </summary>
public class CameraSwitch : MonoBehaviour {

	public bool c;
	public GameObject firstCamera;
	public GameObject secondCamera;

	void Update () {
		// Follows c, so a view set from another script shows at once.
		firstCamera.SetActive (!c);
		secondCamera.SetActive (c);
	}

	public void Switch () {
		c = !c;
	}
}
