using Coredian.Diagnostics;
using Coredian.Logger;
using UnityEngine;

namespace Coredian.UI
{
	/// <summary>
	/// This interface represents UI Core module. 
	/// </summary>
	[ModuleTypeKey("nothing","Coredian.UI.UIModule")]
	[ModuleRequiredAttrribute(typeof(Data.IData), typeof(ILog), typeof(Exceptions))]
	public interface IUIModule : ICoreModule, IWindowGroup
	{
		/// <summary>
		/// This property indicates if UI is initialized.
		/// </summary>
		bool IsInitialized { get; }

		/// <summary>
		/// This method registers UI window group.
		/// </summary>
		/// <param name="group">Window group.</param>
		void RegisterWindowGroup(IWindowGroup group);
	}

}
