/*
 * Runs the Saver as a Coredian core module and adds cached smart properties per key. Initialize
 * replaces the providers with those listed in the saveLoad configuration and picks the default
 * one. A smart property is created lazily from the default provider's stored value, and changing
 * it writes back through the two-argument Set*. A three-argument Set* stores the value, then
 * pushes it into any existing property, with updatingSmartProperty keeping that push from writing
 * the value a second time.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;

using Coredian;
using Coredian.Save;
using Coredian.Data;
using Coredian.Utils;

using TelneRio.Formatters;
using TelneRio.Providers;
using TelneRio.Config;

namespace TelneRio.CoreModule
{
	//	Save load core module. Entry point for SaveLoadCore in Coredian context.
	public class TelneRioCoreModule : Saver, ICoreModule, ISave
	{
		/// <summary>
		/// One cache per value type, keyed by save key; a property is added on the first
		/// Get*Property call and is never removed.
		/// </summary>
		Dictionary<string, SmartProperty<int>> intSmartProperties;
		Dictionary<string, SmartProperty<float>> floatSmartProperties;
		Dictionary<string, SmartProperty<string>> stringSmartProperties;

		SaveLoadConfig saveLoadConfig;

		// True while a Set* override brings a property in line: the value is already stored, so
		// the property's handler does not write it again (to the default provider).
		bool updatingSmartProperty;

		public TelneRioCoreModule() : base()
		{
			intSmartProperties = new Dictionary<string, SmartProperty<int>> ();
			floatSmartProperties = new Dictionary<string, SmartProperty<float>>();
			stringSmartProperties = new Dictionary<string, SmartProperty<string>>();
		}
			
		public void Initialize ()
		{
			formatter = new SaveLoadDirectFormatter();
			// Reads the provider list and the default provider key from the saveLoad/configuration
			// container.
			saveLoadConfig = Coredian.Data.Serialization.JsonSerializer.instance.Deserialize(typeof(SaveLoadConfig), Core.Data.Config.GetContainer("saveLoad/configuration")) as SaveLoadConfig;

            // Starts a fresh dictionary, which drops the playerPrefs entry made by the Saver
            // constructor, so only configured providers remain.
            providers = new Dictionary<string, ISaveLoadProvider>();
			if (saveLoadConfig.providersConfigs != null) {
				foreach (ProviderConfig providerConfig in saveLoadConfig.providersConfigs) {
					// Type.GetType resolves the name; an entry whose type is not found or does not
					// implement ISaveLoadProvider is skipped silently, and a repeated key keeps
					// the last entry.
					Type providerType = Type.GetType(providerConfig.providerTypeName);
					if ((providerType != null) && providerType.GetInterfaces().Contains(typeof(ISaveLoadProvider))) {
						providers[providerConfig.providerKey] = Activator.CreateInstance(providerType) as ISaveLoadProvider;
					}
				}
			}
			// The indexer throws KeyNotFoundException when defaultProvider names no registered
			// provider.
			defaultProvider = providers[saveLoadConfig.defaultProvider];
        }

        #region Smart SaveLoadCore

        // Updating smart properties.

        public override void SetInt(string key, int value, string providerKey) {
			// The value is stored first, then any cached property for the key is brought in line.
			// Only the three-argument overloads reach these overrides; Saver's two-argument Set*
			// methods are not virtual and leave smart properties untouched.
			base.SetInt (key, value, providerKey);
			UpdateSmartProperty<int>(key, value, intSmartProperties);
		}

		public override void SetFloat(string key, float value, string providerKey) {
			base.SetFloat (key, value, providerKey);
			UpdateSmartProperty<float>(key, value, floatSmartProperties);
		}

		public override void SetString(string key, string value, string providerKey) {
			base.SetString (key, value, providerKey);
			UpdateSmartProperty<string>(key, value, stringSmartProperties);
		}

		//	Getting smart properties.

		public SmartProperty<int> GetIntProperty(string key) {
			// A new property starts from the default provider's stored value, or 0 when the key is
			// absent; the float version uses 0f and the string version null.
			return GetSmartProperty(key, intSmartProperties, HandleIntPropertyChanged, k => GetInt(k, 0));
		}

		public SmartProperty<float> GetFloatProperty(string key) {
			return GetSmartProperty(key, floatSmartProperties, HandleFloatPropertyChanged, k => GetFloat(k, 0f));
		}

		public SmartProperty<string> GetStringProperty(string key) {
			return GetSmartProperty(key, stringSmartProperties, HandleStringPropertyChanged, k => GetString(k, null));
		}

		//	Updating existing property in dictionary, if it already exists.

		void UpdateSmartProperty<T>(string key, T value, Dictionary<string, SmartProperty<T>> properties) {

			SmartProperty<T> property;
			if (properties.TryGetValue(key, out property)) {
				// Equals skips unchanged values. For example, with a property at 3, SetInt(coins,
				// 5, key) stores 5 under that provider and sets the property to 5, and the flag
				// stops the handler from also writing 5 to the default provider.
				if (!Equals(property.Value, value)) {
					updatingSmartProperty = true;
					try {
						property.Value = value;
					} finally {
						// Reset in finally, so an exception from a listener does not leave later
						// property changes unsaved.
						updatingSmartProperty = false;
					}
				}
			}
		}

		//	Gets smart property from dictionary. If no requested property exists, new object is inserted.

		SmartProperty<T> GetSmartProperty<T>(string key, Dictionary<string, SmartProperty<T>> properties, Action<string, T> valueChangedHandler, Func<string, T> savedValue) {

			SmartProperty<T> property;

			if (!properties.TryGetValue(key, out property)) {
				property = new SmartProperty<T>(savedValue(key));
				properties[key] = property;
				// The handler captures key, so each property writes back under its own key; the
				// write-back is skipped while the flag is set.
				property.valueChanged += (x) => { if (!updatingSmartProperty) valueChangedHandler(key, x); };
			}

			return property;
		}

		void HandleIntPropertyChanged(string key, int value) {
			// Writes to the default provider through Saver's two-argument SetInt, which does not
			// loop back into UpdateSmartProperty.
			SetInt(key, value);
		}

		void HandleFloatPropertyChanged(string key, float value) {
			SetFloat(key, value);
		}

		void HandleStringPropertyChanged(string key, string value) {
			SetString(key, value);
		}

        //  Override base exception handling behaviour

		protected override void ThrowException(Exception exception)
		{
			// Hands missing-provider errors to Coredian's exception handling instead of a plain
			// throw; the Saver getters return their fallback values if this call returns.
			Coredian.Core.Exceptions.Throw(exception);
		}

        #endregion

        #region ISaveLoadCore

        int ISave.GetInt(string key, string providerKey)
        {
            // The explicit ISave members forward to the inherited Saver methods with the same
            // arguments.
            return GetInt(key, providerKey);
        }

        int ISave.GetInt(string key, int defaultValue, string providerKey)
        {
            return GetInt(key, defaultValue, providerKey);
        }

        float ISave.GetFloat(string key, string providerKey)
        {
            return GetFloat(key, providerKey);
        }

        float ISave.GetFloat(string key, float defaultValue, string providerKey)
        {
            return GetFloat(key, defaultValue, providerKey);
        }

        string ISave.GetString(string key, string defaultValue, string providerKey)
        {
            return GetString(key, defaultValue, providerKey);
        }

        void ISave.DeleteAll(string providerKey)
        {
            DeleteAll(providerKey);
        }

        void ISave.Save(string providerKey)
        {
            Save(providerKey);
        }

        void ISave.SetInt(string key, int value)
        {
            // ISave.SetInt without a provider key goes to the default provider and does not update
            // smart properties.
            SetInt(key, value);
        }

        void ISave.SetFloat(string key, float value)
        {
            SetFloat(key, value);
        }

        void ISave.SetString(string key, string value)
        {
            SetString(key, value);
        }

        int ISave.GetInt(string key)
        {
            return GetInt(key);
        }

        int ISave.GetInt(string key, int defaultValue)
        {
            return GetInt(key, defaultValue);
        }

        float ISave.GetFloat(string key)
        {
            return GetFloat(key);
        }

        float ISave.GetFloat(string key, float defaultValue)
        {
            return GetFloat(key, defaultValue);
        }

        string ISave.GetString(string key)
        {
            return GetString(key);
        }

        string ISave.GetString(string key, string defaultValue)
        {
            return GetString(key, defaultValue);
        }

        void ISave.DeleteAll()
        {
            DeleteAll();
        }

        void ISave.Save()
        {
            Save();
        }

        #endregion
    }
}
