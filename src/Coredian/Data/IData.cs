using UnityEngine;
using Coredian.Data.Serialization;
using Coredian.Data.Storage;

namespace Coredian.Data
{
	/// <summary>
	/// This interface represents data Core module.
	/// </summary>
	[ModuleTypeKey(Constants.coreModulesConfigPath + Constants.configTreeSeparatorChar + "dataModuleType","Coredian.Data.Data")]
	[ModuleRequiredAttrribute()]
	public interface IData : ICoreModule
	{
		/// <summary>
		/// This property represents core configuration container.
		/// </summary>
		Container Config {get;}

		/// <summary>
		/// This property represents core data storage implementation.
		/// </summary>
		IStorage Storage {get;}
	}
}
