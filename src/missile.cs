/*
 * Controls a projectile that breaks objects tagged cub. A direct hit on a cub destroys it. A hit
 * on anything not tagged arms removes every cub within 20 units of the contact point. The
 * projectile destroys itself after 3 s, with a final explosion.
 */
using UnityEngine;

public class missile : MonoBehaviour {

	public GameObject maxExplosion;
	public GameObject[] cubes;


	// Use this for initialization
	void Start () {
		
		cubes = GameObject.FindGameObjectsWithTag("cub");
		Invoke("FinalExplosion",3f);
		Destroy(gameObject,3f);
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnCollisionEnter(Collision col)
	{
		print("collision");
		
		if(col.gameObject.tag=="cub")
		{
			ContactPoint contact = col.contacts[0];
			GameObject exp =(GameObject)Instantiate (maxExplosion, contact.point, transform.rotation);
			Destroy(col.gameObject);	
			Destroy(this.gameObject);
			Destroy(exp,1f);	
		}
		else if(col.gameObject.tag!="arms")
		{
				ContactPoint contact = col.contacts[0];
				GameObject exp =(GameObject)Instantiate (maxExplosion, contact.point, transform.rotation);
						
				// The cub list is gathered once, in Start. Entries already destroyed test as null
				// and are skipped, and the cubs in range vanish 0.45 s later.
				for(int i=0;i<cubes.Length;i++)
				{
					if(cubes[i]!=null)
					{
						float distance = Vector3.Distance(cubes[i].transform.position, contact.point);
						if(distance <20)
						{
							Destroy(cubes[i],.45f);
						}
					}
				}
									
				Destroy(exp,1f);		
				Destroy(this.gameObject);
		}
	}
	
	void FinalExplosion()
	{
		GameObject exp =(GameObject)Instantiate (maxExplosion, transform.position, transform.rotation);
		Destroy(exp,1f);
	}
}
