using System;
using UnityEngine;

namespace Coredian.Data
{
	/// <summary>
	/// This interface represents readonly smart property.
	/// </summary>
	public interface IReadonlySmartProperty<T> 
	{
		/// <summary>
		/// This event fires when value changes.
		/// </summary>
		event Action<T> valueChanged;
		
		/// <summary>
		/// This property stores value.
		/// </summary>
		T Value {get;}
	}
}
