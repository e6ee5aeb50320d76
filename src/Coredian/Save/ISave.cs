using Coredian.Data;

namespace Coredian.Save
{
	/// <summary>
	/// This interface represents save Core module.
	/// </summary>
	[ModuleTypeKey(Constants.coreModulesConfigPath + Constants.configTreeSeparatorChar + "saveModuleType", "TelneRio.CoreModule.TelneRioCoreModule")]
	[ModuleRequiredAttrribute(typeof(IData))]
	public interface ISave : ICoreModule
	{
		/// <summary>
		/// These methods store and read values using the given save provider.
		/// </summary>
		void SetInt(string key, int value, string providerKey);
		void SetFloat(string key, float value, string providerKey);
		void SetString(string key, string value, string providerKey);
		int GetInt(string key, string providerKey);
		/// <summary>
		/// The type of the second argument picks the overload: GetInt("k", "p") reads from provider
		/// "p", while GetInt("k", 5) uses 5 as the default.
		/// </summary>
		int GetInt(string key, int defaultValue, string providerKey);
		float GetFloat(string key, string providerKey);
		float GetFloat(string key, float defaultValue, string providerKey);
		string GetString(string key, string defaultValue, string providerKey);
		void DeleteAll(string providerKey);
		void Save(string providerKey);

		/// <summary>
		/// These methods store and read values using the default save provider.
		/// </summary>
		void SetInt(string key, int value);
		void SetFloat(string key, float value);
		void SetString(string key, string value);
		int GetInt(string key);
		int GetInt(string key, int defaultValue);
		float GetFloat(string key);
		float GetFloat(string key, float defaultValue);
		string GetString(string key);
		/// <summary>
		/// With two strings, the second is always a default value and never a provider key.
		/// </summary>
		string GetString(string key, string defaultValue);
		void DeleteAll();
		void Save();

		/// <summary>
		/// These methods keep saved values as smart properties.
		/// </summary>
		SmartProperty<int> GetIntProperty(string key);
		/// <summary>
		/// Property getters take no provider key, so this interface cannot bind them to a named
		/// provider.
		/// </summary>
		SmartProperty<float> GetFloatProperty(string key);
		SmartProperty<string> GetStringProperty(string key);
	}
}
