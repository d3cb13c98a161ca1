using UnityEngine;

/// <summary>
/// Activates the aircraft whose index is saved under "helinum".
/// </summary>
public class heliselector : MonoBehaviour {

    public GameObject[] helis;
    int i;
    
	// Use this for initialization
	void Awake () 
	{
        i = PlayerPrefs.GetInt("helinum", 0);
        
        // The saved index must be within helis, or this throws.
        helis[i].SetActive(true);
    }
	
	void Start () {
		// Runs after Awake has already used i, so this has no effect on the selection.
		i =5;
 	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
