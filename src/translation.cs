using UnityEngine;

/// <summary>
/// Flies forward at 50 units per second and starts a roll after 2 seconds.
/// </summary>
public class translation : MonoBehaviour {

	public Animator x;
	// Use this for initialization
	void Start () 
	{ 
	  Invoke("a",2f); 
	}
	
	// Update is called once per frame
	void Update()
	{ 
	 transform.Translate(Vector3.forward*Time.deltaTime * 50);
	}

	void a()
	{
	  x.SetBool("Multiroling",true);
	}
}
