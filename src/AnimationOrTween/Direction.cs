using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// Direction that the animation is supposed to play in.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// The values are signed so that the sign gives the play direction.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
}
