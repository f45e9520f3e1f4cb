/*
 * Checks the limits around the features: the joystick's clamp and single finger, halting while
 * busy, the button's choice and refusal, the camera's wrap at 360, and actions with nothing to act
 * on.
 */
using UnityEngine;
using Xunit;

// The rules and guards that the jobs rest on.
public class RuleTests : Scene
{
	[Fact]
	public void JoystickClampsToRadiusAndIgnoresSecondFinger () {
		Touch ("OnPress", 0, 200, 200, true);
		Touch ("OnDrag", 0, 500, 600, Vector2.zero);
		// The offset (300, 400) has length 500, so it is clamped to the 120 radius as (72, 96).
		// The direction is that over 120, negated: (-0.6, -0.8).
		Near (new Vector3 (-440 + 72, -160 + 96, 0), Stick.joystickImage.transform.localPosition);
		Touch ("OnPress", 1, 900, 100, true);
		Touch ("OnDrag", 1, 900, 100, Vector2.zero);
		Touch ("OnPress", 1, 900, 100, false);
		Near (new Vector3 (-440, -160, 0), Stick.joystickBG.transform.localPosition);
		Near (new Vector2 (-0.6f, -0.8f), Stick.GetDirection ());
	}

	[Fact]
	public void WalkTurnsSidewaysAndHaltsWhileBusy () {
		Touch ("OnPress", 0, 200, 200, true);
		Touch ("OnDrag", 0, 500, 200, Vector2.zero);
		Level.Play (0.5f);
		// A sideways drag only turns the player, to yaw 50 by 0.5; with IsAnimated set, it neither
		// turns nor walks.
		Assert.Equal (50, Player.transform.eulerAngles.y, 2);
		Near (Vector3.zero, Player.transform.position);
		Player.IsAnimated = true;
		Touch ("OnDrag", 0, 200, 500, Vector2.zero);
		Level.Play (0.5f);
		Assert.Equal (50, Player.transform.eulerAngles.y, 2);
		Near (Vector3.zero, Player.transform.position);
	}

	[Fact]
	public void ButtonOffersNoneWithNothingAndUnpickForDeadNpc () {
		Unsee ("Hammer");
		Assert.Equal ("None", Label);
		Arm ("Hammer");
		Find ("Npc").GetComponent<NpcController> ().Death ();
		See ("Npc");
		Assert.Equal ("Unpick", Label);
	}

	[Fact]
	public void ButtonRefusesWhileBusy () {
		See ("Hammer");
		Level.attackStart.OnStateEnter (PlayerAnimator, new AnimatorStateInfo (), 0);
		Click ();
		Assert.False (Player.IsHaveWeapon);
		Assert.Equal ("Pickup", Label);
	}

	[Fact]
	public void CameraTurnsTheShortWayToAPointAtYaw350 () {
		// With every Point at yaw 350, the sweep crosses the 0/360 wrap; one second in, the
		// camera's yaw must lie between 350 and 360.
		foreach (GameObject point in GameObject.FindGameObjectsWithTag ("Point"))
			point.transform.localEulerAngles = new Vector3 (0, 350, 0);
		Arm ("Hammer");
		See ("Npc");
		Click ();
		Level.Play (1);
		Assert.InRange (Find ("Main Camera").transform.eulerAngles.y, 350, 360);
	}

	[Fact]
	public void ActionsDoNothingWithNothingInViewOrHeld () {
		Player.Pickup ();
		Player.UnPickup ();
		Player.Attack ();
		Assert.False (Player.IsHaveWeapon || PlayerAnimator.GetBool ("Pick") || PlayerAnimator.GetBool ("HaveWeapon"));
		Near (Vector3.zero, Player.transform.eulerAngles);
		Assert.False (Find ("Npc").GetComponent<NpcController> ().IsDeath);
	}
}
