using UnityEngine;

namespace Coredian
{
	/// <summary>
	///  This interface represents the core module.
	/// </summary>
	public interface ICoreModule
	{
		/// <summary>
		/// This method performs initialization of core module. 
		/// This method required to be called after appropriate core modules were intialized.
		/// </summary>
		void Initialize();
	}
}
