using System;
using UnityEngine;

namespace Coredian.Data
{
	/// <summary>
	/// This interface provides event on content change if applicable.
	/// </summary>
	public interface IContentUpdateNotifier
	{
		/// <summary>
		/// This action is called on container content change.
		/// </summary>
		event System.Action objectChanged;
	}

	/// <summary>
	/// This interface provides event, with a specific type argument, on content change if applicable.
	/// </summary>
	public interface IContentUpdateNotifier<T>
	{
		/// <summary>
		/// This action is called on container content change with a specificType argument.
		/// </summary>
		event System.Action<T> valueChanged;
	}
}
