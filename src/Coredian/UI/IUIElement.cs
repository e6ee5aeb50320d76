using System;
using UnityEngine;

namespace Coredian.UI
{
	/// <summary>
	/// This interface represents UI element that can be shown as window.
	/// </summary>
	public interface IUIElement
	{
		/// <summary>
		/// This method performs element GameObject activation.
		/// </summary>
		void Activate();

		/// <summary>
		/// This method is called by group child to show the window.
		/// </summary>
		/// <param name="caller">Element caller.</param>
		/// <param name="continueAction">Continue action.</param>
		void ChildCalledToShow(IUIElement caller, System.Action continueAction);

		/// <summary>
		/// This method informs that element is binded to window group,
		/// so parent relationships has to be fixed.
		/// </summary>
		/// <param name="group">Group.</param>
		void BindToGroup(IWindowGroup group);

		/// <summary>
		/// This method performs window showing.
		/// </summary>
		void Show();

		/// <summary>
		/// This method performs window hiding.
		/// </summary>
		void Hide();
	}
}
