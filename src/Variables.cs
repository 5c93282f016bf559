/*
 * Static flag set by PlayerController when the SMG is picked up and read in its Start to show the
 * pistol or the SMG.
 */
using UnityEngine;

public class Variables : MonoBehaviour {
	public static bool smgPickedUp;
}
