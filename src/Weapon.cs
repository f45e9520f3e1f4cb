/*
 * Defines weapon behaviour shared by subclasses. Start runs Init, which finds the player by tag
 * and caches its Pre box and Distance sphere colliders, so Init must run before Pick, Attack or
 * Unpick. Pick parents the weapon to the hand and then calls PickOption. Unpick moves it out again
 * and calls UnpickOption. Attack enables the Pre box through AttackOption for 0.5 s.
 */
using UnityEngine;
using System.Collections;

public interface IWeapon
{
	void Pick();
	void Unpick();
	string[] GetAnimation();
}

public abstract class Weapon : MonoBehaviour {
	
	GameObject player;
	GameObject hand;
	GameObject pre;
	GameObject distance;

	PlayerControl playercontrol;

	protected BoxCollider cachedPreBoxCollider;
	protected SphereCollider cachedDistanceSphereCollider;

	void Start() {
		Init ();
	}

	public void Pick() {
		InHand ();
		PickOption ();
	}

	public void Unpick() {
		OutHand ();
		UnpickOption ();
	}

	public void Attack () {
		AttackOption ();
		// Stopping earlier coroutines makes each attack restart the half-second window, so an
		// older coroutine cannot turn the box off early.
		StopAllCoroutines ();
		StartCoroutine (UnattackBox ());
	}

	public float startDuration;
	public float finishDuration;

	string animation;

	public string GetAnimation () {
		return animation;
	}

	public void SetAnimation (string animation) {
		this.animation = animation;
	}

	protected abstract  void PickOption();
	protected abstract  void AttackOption();

	protected virtual void Init () {
		player = GameObject.FindGameObjectWithTag("Player");
		playercontrol = player.GetComponent<PlayerControl> ();
		hand = playercontrol.Hand;
		pre = playercontrol.Pre;
		distance = playercontrol.Distance;
		
		cachedPreBoxCollider = pre.GetComponent<BoxCollider> ();
		cachedDistanceSphereCollider = distance.GetComponent<SphereCollider>();
	}

	void InHand() {
		if (hand.transform.childCount > 0)
			Destroy(hand.transform.GetChild(0).gameObject);
		transform.parent = hand.transform;
	}

	void OutHand() {
		// The hand's first child is moved under the player's parent, which leaves the weapon in
		// the world beside the player.
		hand.transform.GetChild(0).SetParent(player.transform.parent);
	}

	protected virtual void UnpickOption() {
		ResetBoxes ();

		Rigidbody rb = gameObject.AddComponent<Rigidbody>();
		rb.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
		cachedDistanceSphereCollider.radius = 1f;
		cachedDistanceSphereCollider.center = new Vector3(0, 0, -0.32f);
	}
		
	void ResetBoxes () {
		cachedPreBoxCollider.enabled = false;
		
	}
	
	IEnumerator UnattackBox() {
		yield return new WaitForSeconds(0.5f);
		ResetBoxes ();
	}
}
