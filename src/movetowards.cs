using UnityEngine;

public class movetowards : MonoBehaviour {

	public Transform Target;
	// Use this for initialization
	void Start () 
	{  
	  // Requires an object tagged "MissionComplete" at start, otherwise this throws.
	  Target = GameObject.FindGameObjectWithTag("MissionComplete").transform;
	}
	
	// Update is called once per frame
	void Update ()
	{  
	  // Moves at a fixed 15 units per second and stops exactly on the target.
	  transform.position = Vector3.MoveTowards(transform.position,Target.position,Time.deltaTime*15);	
	}
}
