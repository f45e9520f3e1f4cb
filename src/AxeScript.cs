/*
 * Axe weapon that, after Start, hands picking up and dropping to an AxeRealese, which parents the
 * axe under the player's hand at a fixed local offset; GetAnimation returns its three attack
 * trigger names.
 */
using UnityEngine;

public class AxeScript : MonoBehaviour,IWeapon
{
	private string[] animations = { "Attack1", "Attack2", "Attack3" };

	// Use this for initialization

	Transform cachedTransform;
	ControlWeapon cw;
	void Start ()
	{
		cachedTransform = this.GetComponent<Transform> ();
		cw = new AxeRealese ();
	}

	public void Pick ()
	{
		cw.Pick (cachedTransform);
	}

	public void Unpick ()
	{
		cw.Unpick ();
	}

	public string[] GetAnimation ()
	{
		return animations;
	}

}



public class AxeRealese:ControlWeapon
{
	public AxeRealese ():base(){}

	public override void InitTransform(){
		
		cachedTransformWeapon.localPosition = new Vector3 (0.017f, -0.008f, 0.035f);
		cachedTransformWeapon.localEulerAngles = new Vector3 (0, 0, 0);
		
	}
	public override void InitBoxTransform(){
	}
}
