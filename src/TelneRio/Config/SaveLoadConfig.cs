using UnityEngine;
using System.Collections.Generic;

namespace TelneRio.Config
{
	/// <summary>
	/// Each entry in providersConfigs is registered by TelneRioCoreModule.Initialize under its
	/// providerKey.
	/// </summary>
	[System.Serializable]
	public class SaveLoadConfig
	{
		public string defaultProvider;
		public List<ProviderConfig> providersConfigs;
	}
}
