using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// Collider start state.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// The sign shows which play direction ends with the object disabled.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
