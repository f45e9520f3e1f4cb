/*
 * Attaches a weapon to the player's hand and releases it. The constructor finds the object named
 * Player and caches its hand, Pre and Distance objects. Pick must run before Unpick, which uses
 * the transform Pick stores.
 */
using UnityEngine;

public abstract class ControlWeapon:MonoBehaviour
{
	protected GameObject Hand;
	protected GameObject Player;
	protected GameObject Pre;
	protected GameObject Distance;
	PlayerControl playerControl;
	

	protected Transform cachedTransformWeapon;
	protected BoxCollider cachedBox;

	public ControlWeapon ():base(){
		Player = GameObject.Find ("Player");
		PlayerControl pc= Player.GetComponent<PlayerControl>();
		Hand = pc.Hand;
		Debug.Log (Hand);
		Pre = pc.Pre;
		cachedBox = Pre.GetComponent<BoxCollider> ();
		Distance = pc.Distance;

	}


	public void Pick (Transform transform)
	{
		cachedTransformWeapon = transform;
		InitHand ();
		InitTransform();
		InitBoxTransform();

		// Removing the Rigidbody keeps physics from moving the held weapon; Unpick adds a new one
		// back.
		DestroyRigidBody ();
		
	}
	
	public void Unpick ()
	{
		cachedTransformWeapon.gameObject.AddComponent<Rigidbody> ();
		
		Hand.transform.GetChild (0).SetParent (Player.transform.parent);
	}
	

	void DestroyRigidBody ()
	{
		GameObject.Destroy (cachedTransformWeapon.gameObject.GetComponent<Rigidbody> ());
	}
	
	void InitHand ()
	{
		if (Hand.transform.childCount > 0) {
			// Destroys the weapon already held before the new one is parented; only the first
			// child is removed.
			GameObject.Destroy (Hand.transform.GetChild (0).gameObject);
		}
		
		cachedTransformWeapon.parent = Hand.transform;
	}
	public abstract void InitTransform();

	public abstract void InitBoxTransform();
}
