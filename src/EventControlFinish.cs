/*
 * Animator state behaviour that clears the player's IsAnimated flag when its state exits, pairing
 * with EventControlStart.
 */
using UnityEngine;

public class EventControlFinish : StateMachineBehaviour {

	PlayerControl player;

	void Awake () {
		if (player == null)
			player = GameObject.Find("Player").GetComponent<PlayerControl>();
	}
	public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		player.IsAnimated = false;
	}
}
