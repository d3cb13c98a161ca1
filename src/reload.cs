using UnityEngine;

public class reload : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Restarts the current scene by its build index.
	/// </summary>
	public void reloadScene()
	{
		Application.LoadLevel(Application.loadedLevel);
	}
}
