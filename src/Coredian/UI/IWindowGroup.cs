using System.Collections.Generic;
using UnityEngine;

namespace Coredian.UI
{
    /// <summary>
    /// This interface represents window group.
    /// </summary>
    public interface IWindowGroup
    {
        /// <summary>
		/// This method keeps group child elements.
		/// </summary>
		/// @return Child elements.
        List<Transform> GetChildren();

		/// <summary>
		/// This method informs that window will be shown soon.
		/// </summary>
		/// <param name="window">Current window.</param>
		void WindowWillShow(IWindow window);

		/// <summary>
		/// This method informs that window has been hidden.
		/// </summary>
		/// <param name="window">Current window.</param>
        void WindowHidden(IWindow window);

		/// <summary>
		/// This method registers hisory for window.
		/// </summary>
		/// <param name="window">Current window.</param>
        void RegisterHistory(IWindow window);

		/// <summary>
		/// This method focuses given window.
		/// </summary>
		/// <param name="window">Current window to focus.</param>
        void Focus(IWindow window);

		/// <summary>
		/// This method hides last focused window.
		/// </summary>
		void HideCurrentFocusedWindow();

		/// <summary>
		/// This method removes focus from window.
		/// </summary>
		/// <param name="window">Window to unfocus.</param>
        void Unfocus(IWindow window);

    }
}
