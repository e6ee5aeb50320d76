using UnityEngine;

namespace Coredian
{
	/// <summary>
	/// This class contains constants used in core engine.
	/// </summary>
	public static class Constants 
	{
		////////////////////////////////////////////////////////////
		//PREDEFINED COUNTAINERS IN CONFIG SECTION
		////////////////////////////////////////////////////////////

		/// <summary>
		/// This constant stores core configuration file path in the StreamingAssets folder. 
		/// </summary>
		public const string assetsConfigPath = "StreamingAssets/Core/config.json";

		/// <summary>
		/// This constant stores core configuration file path in the Resources folder if this folder exist. 
		/// </summary>
		public const string resourcesConfigPath = "Core/config.json";

		/// <summary>
		/// This constant stores core configuration file name.
		/// </summary>
		public const string configFilename = "config.json";

		/// <summary>
		/// This constant stores core configuration container name in config file.
		/// </summary>
		public const string coreConfigContainerName = "core";

		/// <summary>
		/// This constant stores core modules configuration container name in config file.
		/// </summary>
		public const string coreModulesConfigContainerName = "modules";

		////////////////////////////////////////////////////////////
		//PREDEFINED CONFIG SERACHING KEYS
		////////////////////////////////////////////////////////////

		/// <summary>
		/// This constant represents configuration tree separator.
		/// </summary>
		public const string configTreeSeparatorChar = "/";

		/// <summary>
		/// This constant represents path for core modules configuration.
		/// </summary>
		public const string coreModulesConfigPath = Constants.coreConfigContainerName + Constants.configTreeSeparatorChar + Constants.coreModulesConfigContainerName;
	}
}
