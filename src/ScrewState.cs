/*
 * Animator state behaviour that moves the NPC's blood_damage effect to a set local position while
 * this state runs and back to (0, 0.2, 0) when it exits.
 */
using UnityEngine;

public class ScrewState : StateMachineBehaviour
{
	NpcController npcController;

	public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		//On enter stuffs
		npcController = animator.gameObject.GetComponent<NpcController> ();
		npcController.blood_damage.transform.localPosition = new Vector3 (-0.022f, 0.431f, -0.077f);
	}
	
	public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		//On exit stuffs
		npcController.blood_damage.transform.localPosition = new Vector3 (0f, 0.2f, 0f);
	}
}
