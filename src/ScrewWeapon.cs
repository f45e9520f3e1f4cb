/*
 * Screw weapon built on Weapon. Init registers the ScrewAttack animation, and PickOption sets its
 * timings, pose and collider shapes when it is picked up.
 */
using UnityEngine;

public class ScrewWeapon : Weapon {

	// Use this for initialization
	protected override void Init () {
		base.Init ();
		SetAnimation ("ScrewAttack");
	}

	protected override void PickOption(){
		startDuration = 2f;
		finishDuration = 1f;
		transform.localPosition = new Vector3( -0.006f, -0.0043f, 0.013f);
		transform.localEulerAngles = new Vector3 (0,90,0);

		Destroy (gameObject.GetComponent<Rigidbody> ());
		CapsuleCollider[] cs = gameObject.GetComponents<CapsuleCollider>();
		// Expects at least two CapsuleColliders on the object; both become triggers while held,
		// and UnpickOption makes them solid again.
		cs [0].isTrigger = true;
		cs [1].isTrigger = true;

		cachedDistanceSphereCollider.center = new Vector3 (0f, 0.86f, -0.27f);
		cachedDistanceSphereCollider.radius = 0.3f;
		cachedPreBoxCollider.center = new Vector3 (0f, 0.84f, 0.16f);
		cachedPreBoxCollider.size = new Vector3 (1, 1.46f, 0.6f);
	}
	protected override void AttackOption(){
		// Enables the Pre box collider that PickOption sized for this weapon.
		cachedPreBoxCollider.enabled = true;
	}
	protected override void UnpickOption(){
		base.UnpickOption ();
		CapsuleCollider[] cs = gameObject.GetComponents<CapsuleCollider>();
		cs [0].isTrigger = false;
		cs [1].isTrigger = false;
	}

	void Update () {
	}
}
