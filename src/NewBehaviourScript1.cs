/*
 * Empty component; its Start and Update methods do nothing.
 */
using UnityEngine;

public class NewBehaviourScript1 : MonoBehaviour {

	void Start () {}
	
	void Update () {}
}
