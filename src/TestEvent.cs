using UnityEngine;
using System.Collections;

/// <summary>
/// Animator state behaviour whose callbacks are all empty.
/// </summary>
public class TestEvent : StateMachineBehaviour {

	public TestEvent() {

	}

	// OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
	}

	/// <summary>
	/// Sets the animator speed, waits, then sets the second speed; nothing in this class starts it.
	/// </summary>
	IEnumerator SpeedChange(Animator animator, float startSpeed, float finishSpeed, float time) { 
		animator.speed = startSpeed;
		yield return new WaitForSeconds(time);
		animator.speed = finishSpeed;
	}

	// OnStateUpdate is called on each Update frame between OnStateEnter and OnStateExit callbacks
	override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{

	}
}
