using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// When to start playing the tween.
	/// </summary>

	public enum Trigger
	{
		/// <summary>
		/// The True and False entries react only to one edge of the event.
		/// </summary>
		OnClick,
		OnHover,
		OnPress,
		OnHoverTrue,
		OnHoverFalse,
		OnPressTrue,
		OnPressFalse,
		OnActivate,
		OnActivateTrue,
		OnActivateFalse,
		OnDoubleClick,
		OnSelect,
		OnSelectTrue,
		OnSelectFalse,
	}
}
