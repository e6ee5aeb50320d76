/*
 * Serializable pair holding a provider key and the type name used to create that provider.
 */
using UnityEngine;

namespace TelneRio.Config
{
	[System.Serializable]
	public class ProviderConfig
	{
		public string providerKey;

		public string providerTypeName;
	}
}
