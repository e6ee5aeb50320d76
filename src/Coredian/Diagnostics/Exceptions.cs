using System;
using Coredian.Logger;

namespace Coredian.Diagnostics
{
	/// <summary>
	/// This class is the exceptions Core module: it reports errors through the logger module and
	/// throws them.
	/// </summary>
	public class Exceptions : IExceptions
	{
		public void Initialize()
		{
		}

		public void Throw(Exception exception)
		{
			Core.Log.Error(exception);
			throw exception;
		}
	}
}
