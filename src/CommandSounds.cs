using UnityEngine;

/// <summary>
/// The commander's voice: each call plays its clip at the saved sound volume.
/// </summary>
public class CommandSounds : MonoBehaviour {

	public AudioClip missionFailed;
	public AudioClip missionComplete;
	public AudioClip oneTargetRemaining;

	public void MissionFailed () {
		Play (missionFailed);
	}

	public void MissionComplete () {
		Play (missionComplete);
	}

	public void OneTargetRemaining () {
		Play (oneTargetRemaining);
	}

	void Play (AudioClip clip) {
		AudioSource.PlayClipAtPoint (clip, transform.position, PlayerPrefs.GetFloat ("sound"));
	}
}
