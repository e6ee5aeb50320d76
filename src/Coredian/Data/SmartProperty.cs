using System;
using UnityEngine;

namespace Coredian.Data
{
	/// <summary>
	/// This class represents a value that tells its listeners when it changes.
	/// </summary>
	public class SmartProperty<T> : IReadonlySmartProperty<T>, IContentUpdateNotifier<T>
	{
		T value;

		/// <summary>
		/// This event fires with the new value when Value is set to a different value.
		/// </summary>
		public event Action<T> valueChanged;

		public SmartProperty()
		{
		}

		public SmartProperty(T value)
		{
			this.value = value;
		}

		public T Value
		{
			get
			{
				return value;
			}
			set
			{
				if (Equals(this.value, value))
				{
					return;
				}
				this.value = value;
				if (valueChanged != null)
				{
					valueChanged(value);
				}
			}
		}
	}
}
