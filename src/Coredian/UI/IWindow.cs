using UnityEngine;

namespace Coredian.UI
{
	/// <summary>
	/// This interface represents window. 
	/// </summary>
	public interface IWindow : IUIElement
	{
		/// <summary>
		/// This property is window identifier.
		/// </summary>
		string Key { get; }
	}
}
