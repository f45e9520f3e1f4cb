/*
 * Hammer weapon built like the axe: Start creates a HammerRealese, which parents the hammer under
 * the player's hand at its own local offset when picked and restores a Rigidbody when dropped;
 * GetAnimation returns its attack trigger names.
 */
using UnityEngine;



public class HammerScript : MonoBehaviour,IWeapon
{
	private string[] animations = { "Attack1", "Attack2", "Attack3" };
	
	// Use this for initialization
	
	Transform cachedTransform;
	ControlWeapon cw;
	void Start ()
	{
		cachedTransform = this.GetComponent<Transform> ();
		cw = new HammerRealese ();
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

public class HammerRealese:ControlWeapon
{
	public HammerRealese ():base(){}
	
	public override void InitTransform(){
		
		cachedTransformWeapon.localPosition = new Vector3 (0.009f, -0.019f, 0.202f);
		cachedTransformWeapon.localEulerAngles = new Vector3 (0, 0, 0);
		
	}
	public override void InitBoxTransform(){
	}
}
