using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// Controls whether something becomes enabled when the animation plays.
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// Zero leaves the object as it is.
		/// </summary>
		DoNothing = 0,
		EnableThenPlay = 1,
	}
}
