// Small working replacements for the weapons asset, which can't be had: the launcher, the damage
// holder and the radar.
using UnityEngine;

public class WeaponLauncher : MonoBehaviour
{
	public GameObject Missile;
	public Transform[] MissileOuter;
	public int Ammo;
	public int currentOuter;
	/// <summary>Missiles launched, for the ammo's cost.</summary>
	public int Shots;

	/// <summary>With ammo left, launches a missile from the current outer and turns to the next.</summary>
	public void Shoot()
	{
		if (Ammo <= 0)
			return;
		Transform outer = MissileOuter[currentOuter];
		Instantiate(Missile, outer.position, outer.rotation);
		Ammo--;
		Shots++;
		currentOuter = (currentOuter + 1) % MissileOuter.Length;
	}
}

public class DamageManager : MonoBehaviour
{
	public int HP = 100;
}

public class RadarSystem : MonoBehaviour { }
