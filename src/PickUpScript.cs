using UnityEngine;

public class PickUpScript : MonoBehaviour {

	private delegate void ActionDelegate();
	private ActionDelegate actionDelegate;


	private PlayerControl player;
	private EyesController eyes;
	private UILabel label;

	private enum State{
		Pickup, Unpick, Attack, None
	}
	State state;

	void Start () {
		player = GameObject.Find ("Player").GetComponent<PlayerControl> ();
		eyes = player.GetComponentInChildren<EyesController>();
		label = GetComponentInChildren<UILabel>();
	}

	void Update(){
	}

	/// <summary>
	/// Sets the label and the action for the next click; the None state leaves no action.
	/// </summary>
	void ChangeStatus(){
		if (state == State.Attack) {
				label.text = "Attack";
				actionDelegate = new ActionDelegate (player.Attack);
			} 
		if (state == State.Pickup) {
				label.text = "Pickup";
				actionDelegate = new ActionDelegate (player.Pickup);
			} 
		if (state == State.Unpick) {
				label.text = "Unpick";
				actionDelegate = new ActionDelegate (player.UnPickup);
			} 
		if (state == State.None) {
				label.text = "None";
				actionDelegate = null;
			}
	}

	/// <summary>
	/// Picks the state from the current situation: attack a living NPC in view, otherwise drop the
	/// weapon, or pick up one in view.
	/// </summary>
	public void RunAction () {
		if(player.IsHaveWeapon) {
			if(eyes.npc != null && !eyes.npc.GetComponent<NpcController>().IsDeath)
				state = State.Attack;
			else
				state = State.Unpick;
		} else {
			if(eyes.weapon != null)
				state = State.Pickup;
			else
				state = State.None;
		}

		ChangeStatus ();

	}

	void OnClick () {
		if (!player.IsAnimated) {
			// Runs the action chosen by the previous RunAction, if any, then works out the next one
			// from the new state.
			if (actionDelegate != null)
				actionDelegate ();
			RunAction();
		}
	}
}
