using System;

namespace Coredian.UI
{
	/// <summary>
	/// This interface represents UI element that can be focused.
	/// </summary>
	public interface IFocusable : IUIElement , IWindow
	{
		/// <summary>
		/// This event fires on window focus.
		/// </summary>
		event System.Action Focused;

		/// <summary>
		/// This event fires on window unfocus.
		/// </summary>
		event System.Action Unfocused;

		/// <summary>
		/// This property indicates if window is focused or not.
		/// </summary>
		bool IsFocused{ get; }

		/// <summary>
		/// This method performs window focus.
		/// </summary>
		void Focus();

		/// <summary>
		/// This method performs window ufocus.
		/// </summary>
		void Unfocus();
	}
}
