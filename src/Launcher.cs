using UnityEngine;

public class Launcher : MonoBehaviour {
	public int ammo;					/* Grenades left */

	/* Sent by the player when an ammo pack is picked up */
	void AmmoFound () {
		ammo++;
	}
}
