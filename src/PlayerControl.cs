/*
 * Drives the player from the joystick and runs weapon pickup, drop and attack. Each physics step
 * SpeedControl reads the stick unless IsAnimated is set. Pickup only records the weapon seen by
 * EyesController and fires the Pick trigger, while PickWeapon parents it to the hand and sets
 * HaveWeapon. Attack turns the player and the NPC to face each other and starts the camera tween
 * with the weapon's durations. It then enables the weapon's Pre box and sends the same trigger
 * name to both animators.
 */
using UnityEngine;

public class PlayerControl : MonoBehaviour {
	[SerializeField]
	public Joystick joystick;

	public float Speed;
	public float Rotate_Speed;
	public GameObject Hand;
	public GameObject Pre;
	public GameObject Distance;
	public GameObject Weapon;
	public GameObject Npc;
	public TweenControler tc;

	public bool IsAnimated;
	public bool IsHaveWeapon;

	Vector3 cachedForward;
	Rigidbody cachedRigidbody;
	Transform cachedTransform;
	float currentSpeed;

	Animator animcontroler;
	EyesController eyes;
	Weapon weaponscript;

	NpcController npc;

	void Start () {
		animcontroler = GetComponent<Animator> ();
		cachedRigidbody = GetComponent<Rigidbody> ();
		cachedTransform = transform;
		joystick.OnJoystickTouched += OnJoystickTouched;
		eyes = GetComponentInChildren<EyesController>();
	}

	void Update(){
	}

	void OnJoystickTouched () {
		cachedForward = transform.forward;
	}

	void AnimSpeedChange (float speed) {
		animcontroler.SetFloat ("Speed", speed);
	}

	void SpeedControl() {
		if (!IsAnimated) {
			Vector2 currentInput = joystick.GetDirection ();
			currentSpeed = currentInput.magnitude;
			AnimSpeedChange(currentSpeed);
			// Stick up gives a negative y from GetDirection, so the negated dot product moves
			// forward; keeping the current vertical velocity leaves gravity working.
			cachedRigidbody.velocity = cachedTransform.forward * currentSpeed * Speed *
								-Vector2.Dot (currentInput, Vector2.up) + new Vector3(0, cachedRigidbody.velocity.y, 0);
			// Sideways stick deflection turns the body about Y by up to Rotate_Speed degrees per
			// physics step.
			cachedRigidbody.rotation *= Quaternion.Euler(-Vector2.Dot (currentInput, Vector2.right) * Rotate_Speed * Vector3.up);
		}
	}

	void FixedUpdate() {
		SpeedControl ();
	}

	public void UnPickup() {

		if (Weapon == null) {
			return;
		}

		Weapon.GetComponent<Weapon>().Unpick();
		Weapon = null;
		IsHaveWeapon = false;
		animcontroler.SetBool("HaveWeapon", false);
	}

	public void Pickup() {

		if (eyes.weapon == null) {
			return;
		}

		Weapon = eyes.weapon;
		animcontroler.SetTrigger ("Pick");
		IsHaveWeapon = true;
	}

	public void PickWeapon() {
		if (Weapon == null) {
			return;
		}
		Weapon.GetComponent<Weapon>().Pick();
		animcontroler.SetBool("HaveWeapon", true);
	}

	public void Attack() {

		Npc = eyes.npc;

		if (Npc == null) {
			return;
		}

		npc = Npc.GetComponent<NpcController>();
		npc.StopNavMesh();

		//Чтобы не завист от глубины наклона головы и пояса
		transform.rotation = Quaternion.LookRotation (Npc.transform.position - transform.position);
		transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, 0);
		Npc.transform.rotation = Quaternion.LookRotation (transform.position - Npc.transform.position);
		Npc.transform.eulerAngles = new Vector3 (0, Npc.transform.eulerAngles.y, 0);

		weaponscript = Weapon.GetComponent<Weapon>();
		// The camera tween durations come from the weapon: 2 s out and 1 s back for both the
		// hammer and the sword.
		tc.Attack(weaponscript.startDuration, weaponscript.finishDuration);

		weaponscript.Attack();
		string animation = weaponscript.GetAnimation();

		animcontroler.SetTrigger(animation);
		npc.Attack(animation);

		npc.Death ();
	}
}
