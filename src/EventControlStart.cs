/*
 * Animator state behaviour that sets the player's IsAnimated flag when its state is entered;
 * EventControlFinish clears it on exit.
 */
using UnityEngine;

public class EventControlStart : StateMachineBehaviour {

	PlayerControl player;
	
	void Awake () {
		if (player == null)
			player = GameObject.Find("Player").GetComponent<PlayerControl>();
	}
	public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		player.IsAnimated = true;
	}
}
