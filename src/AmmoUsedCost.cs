using UnityEngine;

/// <summary>
/// What the ammo fired in this level costs: the shots of the player's launchers times a price per shot.
/// </summary>
public class AmmoUsedCost : MonoBehaviour {

	public WeaponLauncher[] launchers;
	public int pricePerShot = 100;

	public int AmmoUsedPrice {
		get {
			int shots = 0;
			foreach (WeaponLauncher launcher in launchers)
				shots += launcher.Shots;
			return shots * pricePerShot;
		}
	}
}
