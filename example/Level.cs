/*
 * Load registers Build as the builder for the level called Arena and then loads it, so
 * Application.LoadLevel clears the scene and runs Build. Any later load under that name rebuilds
 * the same scene. Build creates each object with Make and wires the references between components
 * right after adding them. Awake and Start wait for the next Application.Frame, so the scripts
 * already see those fields when they run. Program drives the session with Touch, which sets NGUI's
 * current touch and sends one message, and with Play, which advances time in fixed frames.
 */
using UnityEngine;

// The engine's part: builds the level that a scene file would hold, fills the fields the inspector
// would, delivers touches and plays frames.
public static class Level
{
	/// <summary>
	/// The same key is used to register the builder in Application.levels and to load it.
	/// </summary>
	public const string Name = "Arena";
	/// <summary>
	/// Seconds per frame, which gives 50 frames for each second passed to Play.
	/// </summary>
	public const float Step = 0.02f;

	/// <summary>
	/// Build creates these anew each time, so after a reload they refer to the new instances.
	/// Program calls their enter and exit hooks itself, because the Animator here plays no states.
	/// </summary>
	public static EventControlStart attackStart;
	public static EventControlFinish attackFinish;
	public static ScrewState screwHit;

	public static void Load () {
		// The builder must be registered before LoadLevel, which looks it up by name. Assigning by
		// index replaces any earlier entry, so calling Load twice does not fail on a duplicate
		// key.
		Application.levels [Name] = Build;
		Application.LoadLevel (Name);
	}

	public static void Build () {
		// The minimum height of 720 equals the screen height that Program passes to
		// Screen.SetResolution.
		GameObject ui = Make ("UI Root", "Untagged", Vector3.zero, null);
		ui.AddComponent<UIRoot> ().minimumHeight = 720;
		// Program reads the UITexture width on the background after a press, and the knob's local
		// position after each touch.
		Joystick joystick = Make ("Joystick", "Untagged", Vector3.zero, ui).AddComponent<Joystick> ();
		joystick.joystickImage = Make ("Knob", "Untagged", Vector3.zero, joystick.gameObject);
		joystick.joystickImage.AddComponent<UITexture> ();
		joystick.joystickBG = Make ("Background", "Untagged", Vector3.zero, joystick.gameObject);
		joystick.joystickBG.AddComponent<UITexture> ();
		// Program's Label() reads the UILabel on this button's child, and the Eyes object is given
		// this same button below.
		PickUpScript button = Make ("Action Button", "Untagged", Vector3.zero, ui).AddComponent<PickUpScript> ();
		Make ("Label", "Untagged", Vector3.zero, button.gameObject).AddComponent<UILabel> ();
		Make ("Restart Button", "Untagged", Vector3.zero, ui).AddComponent<RestartButton> ();

		// The MainCamera tag lets Camera.main find this camera. The camera sits 3 up and 6 back,
		// pitched down 10 degrees.
		GameObject camera = Make ("Main Camera", "MainCamera", new Vector3 (0, 3, -6), null);
		camera.transform.localEulerAngles = new Vector3 (10, 0, 0);
		camera.AddComponent<Camera> ();
		// PlayerControl gets this component as tc. Both tweens are added disabled: Frame calls
		// Update only on enabled behaviours, and a tween's Play turns it on.
		TweenControler sweep = camera.AddComponent<TweenControler> ();
		camera.AddComponent<TweenPosition> ().enabled = false;
		camera.AddComponent<TweenRotation> ().enabled = false;
		// The restore tween stays disabled so it does not begin moving the camera on the first
		// frame.
		TweenTransform restore = camera.AddComponent<TweenTransform> ();
		restore.enabled = false;
		// From the camera's own pose, so the return starts wherever the drag left it.
		restore.from = camera.transform;
		// A separate object without a parent, placed at the camera's starting position. Its
		// rotation is copied on the next line, so it holds the home pose.
		restore.to = Make ("Camera Home", "Untagged", camera.transform.position, null).transform;
		restore.to.rotation = camera.transform.rotation;
		// Both objects share the name and tag Point, so a name lookup finds only the first, while
		// a tag lookup returns both in the order they were created.
		Make ("Point", "Point", new Vector3 (3, 2, -3), null).transform.localEulerAngles = new Vector3 (0, 350, 0);
		Make ("Point", "Point", new Vector3 (-3, 2, -3), null).transform.localEulerAngles = new Vector3 (0, 30, 0);
		TouchCamera drag = Make ("Drag Area", "Untagged", Vector3.zero, ui).AddComponent<TouchCamera> ();
		drag.camera = camera.transform;
		drag.tween = restore;

		GameObject world = Make ("World", "Untagged", Vector3.zero, null);
		GameObject player = Make ("Player", "Player", Vector3.zero, world);
		PlayerControl control = player.AddComponent<PlayerControl> ();
		player.AddComponent<Animator> ();
		player.AddComponent<Rigidbody> ();
		control.joystick = joystick;
		control.Speed = 3;
		control.Rotate_Speed = 2;
		control.tc = sweep;
		control.Hand = Make ("Hand", "Untagged", new Vector3 (0.4f, 1.2f, 0.3f), player);
		control.Pre = Make ("Pre", "Untagged", Vector3.zero, player);
		// The Pre box collider starts disabled. Program reports whether it is enabled, and its
		// center, around attacks and picks.
		control.Pre.AddComponent<BoxCollider> ().enabled = false;
		control.Distance = Make ("Distance", "Untagged", Vector3.zero, player);
		// The sphere keeps its default radius of 0.5 until a script changes it. Program prints the
		// radius after a pick and after a drop.
		control.Distance.AddComponent<SphereCollider> ();
		GameObject eyes = Make ("Eyes", "Untagged", new Vector3 (0, 1.6f, 0), player);
		eyes.AddComponent<EyesController> ().pickup = button;
		// Nothing runs physics here, so this trigger never fires by itself. Program sends
		// OnTriggerEnter to the Eyes object directly.
		eyes.AddComponent<SphereCollider> ().isTrigger = true;

		GameObject hammer = Make ("Hammer", "Weapon", new Vector3 (2, 0, 2), world);
		hammer.AddComponent<HammerWeapon> ();
		hammer.AddComponent<HammerScript> ();
		// The capsule is added before the box, so GetComponent<Collider>() returns the capsule.
		// Program reads isTrigger from the box.
		hammer.AddComponent<CapsuleCollider> ();
		hammer.AddComponent<BoxCollider> ();
		GameObject screw = Make ("Screw", "Weapon", new Vector3 (-2, 0, 2), world);
		screw.AddComponent<ScrewWeapon> ();
		screw.AddComponent<ScrewScript> ();
		screw.AddComponent<CapsuleCollider> ();
		// The screw gets two capsules, and GetComponent returns the first one.
		screw.AddComponent<CapsuleCollider> ();
		GameObject sword = Make ("Sword", "Weapon", new Vector3 (2, 0, -2), world);
		sword.AddComponent<SwordWeapon> ();
		sword.AddComponent<SwordScript> ();
		sword.AddComponent<BoxCollider> ();
		// The axe gets only its script: no collider, and the tag stays Untagged. A lookup by the
		// tag Weapon therefore returns only the hammer, screw and sword.
		Make ("Axe", "Untagged", new Vector3 (-2, 0, -2), world).AddComponent<AxeScript> ();
		// The Rigidbody is added last, after every weapon exists. GameObject.Find returns the
		// first active object with a given name, and these four names are unique.
		foreach (string weapon in new[] { "Hammer", "Screw", "Sword", "Axe" })
			GameObject.Find (weapon).AddComponent<Rigidbody> ();

		GameObject npc = Make ("Npc", "Npc", new Vector3 (0, 0, 4), world);
		NpcController walker = npc.AddComponent<NpcController> ();
		walker.speed = 1.5f;
		// Program prints this object's local position when the screw-hit state is entered and when
		// it is left.
		walker.blood_damage = Make ("Blood Damage", "Untagged", new Vector3 (0, 0.2f, 0), npc);
		walker.blood_final = Make ("Blood Final", "Untagged", Vector3.zero, npc);
		npc.AddComponent<Animator> ();
		npc.AddComponent<NavMeshAgent> ().speed = 1.5f;
		npc.AddComponent<CapsuleCollider> ();
		Make ("Spawn", "Spawn", new Vector3 (-4, 0, 6), world);
		Make ("Spawn", "Spawn", new Vector3 (4, 0, 6), world);

		// This camera keeps the tag Untagged, so Camera.main still returns the main camera.
		GameObject view = Make ("Viewport Camera", "Untagged", Vector3.zero, null);
		view.AddComponent<Camera> ();
		UIViewport viewport = view.AddComponent<UIViewport> ();
		// Both corners are world points with no parent. Program prints the rect and the
		// orthographic size that result.
		viewport.topLeft = Make ("View Top Left", "Untagged", new Vector3 (-4, 5, 0), null).transform;
		viewport.bottomRight = Make ("View Bottom Right", "Untagged", new Vector3 (4, 1, 0), null).transform;

		// These are created last. CreateInstance calls Awake right away, not on a frame.
		attackStart = ScriptableObject.CreateInstance<EventControlStart> ();
		attackFinish = ScriptableObject.CreateInstance<EventControlFinish> ();
		screwHit = ScriptableObject.CreateInstance<ScrewState> ();
	}

	/// <summary>
	/// The parent is assigned before the position, so position is local to the parent, or a world
	/// position when parent is null. For example, Hand ends up at (0.4, 1.2, 0.3) relative to
	/// Player.
	/// </summary>
	static GameObject Make (string name, string tag, Vector3 position, GameObject parent) {
		GameObject made = new GameObject (name);
		made.tag = tag;
		// Setting the parent keeps the world pose of the new object, which is at the origin; the
		// next line then replaces its local position.
		made.transform.parent = parent == null ? null : parent.transform;
		made.transform.localPosition = position;
		return made;
	}

	public static void Touch (GameObject target, string message, int finger, Vector2 at, object value) {
		// These are set before the message is sent because UICamera's static touch is the only
		// place a handler can find the finger and position. The values stay until the next Touch.
		UICamera.currentTouchID = finger;
		UICamera.currentTouch = new UICamera.Touch { pos = at };
		// SendMessage calls the method on every MonoBehaviour of the target. Program passes a bool
		// for OnPress, a drag delta for OnDrag and null for OnClick.
		target.SendMessage (message, value);
	}

	/// <summary>
	/// The frame count is rounded to the nearest whole number: 1 s gives 50 frames, 0.5 s gives 25,
	/// and Step gives 1. Any time under half a Step gives no frames at all.
	/// </summary>
	public static void Play (float seconds) {
		for (int i = 0; i < System.Math.Round (seconds / Step); i++)
			Application.Frame (Step);
	}
}
