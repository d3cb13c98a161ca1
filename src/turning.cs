/*
 * Each LateUpdate eases this object's rotation toward player_homove_parent's on the shortest path
 * per axis. The x and z rates are 6 and the y rate is 4 per second.
 */
using UnityEngine;

public class turning : MonoBehaviour {

    public GameObject player_homove_parent;
	// Use this for initialization
	void Start () 
	{
	
	}

    void LateUpdate()
    {
        transform.eulerAngles = new Vector3(Mathf.LerpAngle(transform.eulerAngles.x, player_homove_parent.transform.eulerAngles.x, 6 * Time.deltaTime),
             Mathf.LerpAngle(transform.eulerAngles.y, player_homove_parent.transform.eulerAngles.y, 4 * Time.deltaTime),
             Mathf.LerpAngle(transform.eulerAngles.z, player_homove_parent.transform.eulerAngles.z, 6 * Time.deltaTime));


    }
	
}
