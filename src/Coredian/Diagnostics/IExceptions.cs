using System;
using Coredian.Logger;

namespace Coredian.Diagnostics
{
	/// <summary>
	/// This interface represents execption diagnostics Core module.
	/// </summary>
	[ModuleTypeKey(Constants.coreModulesConfigPath + Constants.configTreeSeparatorChar + "exceptionsModuleType","Coredian.Diagnostics.Exceptions")]
	[ModuleRequiredAttrribute(typeof(Data.IData), typeof(ILog))]
	public interface IExceptions : ICoreModule
	{
		/// <summary>
		/// This method is used to report about errors.
		/// </summary>
		/// <param name="exception">Exception to report.</param>
		void Throw(Exception exception);
	}
}
