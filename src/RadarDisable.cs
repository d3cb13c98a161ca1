/*
 * Turns the player's RadarSystem off while this object is enabled and back on when it is disabled,
 * finding the player by the Player tag; with no tagged player nothing is changed.
 */
using UnityEngine;

public class RadarDisable : MonoBehaviour {

	private RadarSystem rd;

	void Start () {
	
		if (GameObject.FindGameObjectWithTag ("Player") != null) {
			
			rd = GameObject.FindGameObjectWithTag ("Player").GetComponent<RadarSystem> ();
		}
		
	}

	void OnEnable()
	{
		
		if (GameObject.FindGameObjectWithTag ("Player") != null) {

			rd = GameObject.FindGameObjectWithTag ("Player").GetComponent<RadarSystem> ();
			rd.enabled = false;
		}
		
	}
	
	void OnDisable()
	{
		
		if (rd != null) {
			rd.enabled = true;
	
		}
	}

	void Update () {}
}
