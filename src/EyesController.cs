using UnityEngine;

public class EyesController : MonoBehaviour {

	public GameObject npc;
	public GameObject weapon;
	public PickUpScript pickup;

	void Start () {
		
	}

	void Update () {

	}

	/// <summary>
	/// RunAction runs for every trigger contact, including objects that match neither tag.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if (other.tag == "Weapon")
			weapon = other.gameObject;
		if (other.tag == "Npc")
			npc = other.gameObject;
		
		pickup.RunAction ();
	}

	void OnTriggerExit(Collider other){
		// Clears the slot whenever any object with that tag leaves, even a different one from the
		// one stored.
		if (other.tag == "Weapon")
			weapon = null;
		if (other.tag == "Npc")
			npc = null;
		
		pickup.RunAction ();
	}

}
