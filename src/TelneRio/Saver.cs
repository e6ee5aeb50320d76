/*
 * Routes typed get, set, delete and save calls to a named or default storage provider through a
 * formatter. The constructor registers PlayerPrefs as playerPrefs and makes it the default, and
 * subclasses may replace the providers, defaultProvider and formatter. The keyed overloads look
 * the provider up and report unknown keys through the virtual ThrowException; the unkeyed
 * overloads go straight to defaultProvider.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;

using Coredian;
using Coredian.Save;
using Coredian.Data;
using Coredian.Utils;

using TelneRio.Config;
using TelneRio.Formatters;
using TelneRio.Providers;

namespace TelneRio
{
	//	Save load module. Provides clear, generic API for comunicating with PlayerPrefs and other backends from Coredian Core.
	public class Saver
	{
		//	ATTRIBUTES

		protected Dictionary<string, ISaveLoadProvider> providers;
		/// <summary>
		/// Used by every overload without a provider key, none of which checks it, so it must be
		/// set.
		/// </summary>
		protected ISaveLoadProvider defaultProvider;
		/// <summary>
		/// Every operation passes through the formatter, together with the provider chosen here.
		/// </summary>
		protected ISaveLoadFormatter formatter;

		//	METHODS

		//	Constructor
		public Saver()
		{
			formatter = new SaveLoadDirectFormatter();

            providers = new Dictionary<string, ISaveLoadProvider>();
            // Registered under playerPrefs and also set as the default until a subclass replaces
            // them.
            providers["playerPrefs"] = new SaveLoadPlayerPrefsProvider();
            defaultProvider = providers["playerPrefs"];
		}	

		//	Methods

		//	Int

		public virtual void SetInt(string key, int value, string providerKey) {
			ISaveLoadProvider provider;
			// A null providerKey makes TryGetValue throw ArgumentNullException before
			// ThrowException is reached.
			if (providers.TryGetValue(providerKey, out provider)) {
				formatter.SetInt(key, value, provider);
			} else {
				// For an unknown key nothing is stored, and the error goes through ThrowException.
				ThrowMissingProviderException(providerKey);				
			}
		}

		public int GetInt(string key, string providerKey) {

			ISaveLoadProvider provider;
			if (providers.TryGetValue(providerKey, out provider)) {
				return formatter.GetInt(key, provider);
			} else {
				ThrowMissingProviderException(providerKey);				
				// Reached only if ThrowException returns instead of throwing, as an override may;
				// 0 is then the result.
				return 0;
			}
		}

		public int GetInt(string key, int defaultValue, string providerKey) {

			ISaveLoadProvider provider;
			if (providers.TryGetValue(providerKey, out provider)) {
				return formatter.GetInt(key, defaultValue, provider);
			} else {
				ThrowMissingProviderException(providerKey);				
				// Returns 0 here, not defaultValue, when ThrowException returns.
				return 0;
			}
		}

		//	Float

		public virtual void SetFloat(string key, float value, string providerKey) {
			ISaveLoadProvider provider;
			if (providers.TryGetValue(providerKey, out provider)) {
				formatter.SetFloat(key, value, provider);
			} else {
				ThrowMissingProviderException(providerKey);				
			}
		}

		public float GetFloat(string key, string providerKey) {

			ISaveLoadProvider provider;
			if (providers.TryGetValue(providerKey, out provider)) {
				return formatter.GetFloat(key, provider);
			} else {
				ThrowMissingProviderException(providerKey);				
				// The float getters fall back to 0f in the same way.
				return 0f;
			}
		}

		public float GetFloat(string key, float defaultValue, string providerKey) {

			ISaveLoadProvider provider;
			if (providers.TryGetValue(providerKey, out provider)) {
				return formatter.GetFloat(key, defaultValue, provider);
			} else {
				ThrowMissingProviderException(providerKey);				
				return 0f;
			}
		}

		//	String

		public virtual void SetString(string key, string value, string providerKey) {
			ISaveLoadProvider provider;
			if (providers.TryGetValue(providerKey, out provider)) {
				formatter.SetString(key, value, provider);
			} else {
				ThrowMissingProviderException(providerKey);				
			}
		}

		public string GetString(string key, string defaultValue, string providerKey) {

			ISaveLoadProvider provider;
			if (providers.TryGetValue(providerKey, out provider)) {
				return formatter.GetString(key, defaultValue, provider);
			} else {
				ThrowMissingProviderException(providerKey);				
				// When ThrowException returns, the fallback is the empty string, not defaultValue.
				return string.Empty;
			}
		}

		//	Operations

		public void DeleteAll(string providerKey)
		{
			ISaveLoadProvider provider;
			if (providers.TryGetValue(providerKey, out provider)) {
				formatter.DeleteAll(provider);		
			} else {
				ThrowMissingProviderException(providerKey);				
			}
		}

		public void Save(string providerKey)
		{
			ISaveLoadProvider provider;
			if (providers.TryGetValue(providerKey, out provider)) {
				formatter.Save(provider);
			} else {
				ThrowMissingProviderException(providerKey);				
			}
		}

        //	Int

        public void SetInt(string key, int value) {
			// The unkeyed overloads skip the lookup and never call ThrowException.
			formatter.SetInt(key, value, defaultProvider);
		}

		public int GetInt(string key) {
			return formatter.GetInt(key, defaultProvider);
		}

		public int GetInt(string key, int defaultValue) {
			return formatter.GetInt(key, defaultValue, defaultProvider);
		}

		//	Float

		public void SetFloat(string key, float value) {
			formatter.SetFloat(key, value, defaultProvider);
		}

		public float GetFloat(string key) {
			// Uses the defaulted path with 0f rather than the formatter's GetFloat without a
			// default.
			return GetFloat(key, 0f);
		}

		public float GetFloat(string key, float defaultValue) {
			return formatter.GetFloat(key, defaultValue, defaultProvider);
		}

		//	String

		public void SetString(string key, string value) {
			formatter.SetString(key, value, defaultProvider);
		}

		public string GetString(string key) {
			return formatter.GetString(key, defaultProvider);
		}

		public string GetString(string key, string defaultValue) {
			return formatter.GetString(key, defaultValue, defaultProvider);
		}

		//	Operations

		public void DeleteAll() {
			formatter.DeleteAll(defaultProvider);
		}

		/// <summary>
		/// The base rethrows; TelneRioCoreModule overrides this to route errors elsewhere.
		/// </summary>
		protected virtual void ThrowException(Exception exception) {
			throw exception;
		}

		public void Save() {
			formatter.Save(defaultProvider);
		}

        protected void ThrowMissingProviderException(string providerKey) {
			// The message includes the missing key and points to the SaveLoad configuration.
			ThrowException (new ArgumentException(string.Format("Provider with key \"{0}\" could not be found (check SaveLoad configuration)", providerKey)));
		}
	}
}
