/*
 * Trigger sensor that remembers the last weapon and NPC to enter it and notifies the pickup script
 * on each enter or exit.
 */
using UnityEngine;

public class EyesController : MonoBehaviour {

	public GameObject npc;
	public GameObject weapon;
	public PickUpScript pickup;

	void Start () {
		
	}

	void Update () {

	}

	void OnTriggerEnter(Collider other){
		if (other.tag == "Weapon")
			weapon = other.gameObject;
		if (other.tag == "Npc")
			npc = other.gameObject;
		
		// RunAction runs for any collider, whatever its tag.
		pickup.RunAction ();
	}

	void OnTriggerExit(Collider other){
		// Clears a slot only when the object stored in it leaves.
		if (other.tag == "Weapon" && other.gameObject == weapon)
			weapon = null;
		if (other.tag == "Npc" && other.gameObject == npc)
			npc = null;
		
		pickup.RunAction ();
	}

}
