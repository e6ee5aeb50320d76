/*
 * Passes every save and load call straight to the given provider, with keys and values unchanged.
 * Every Saver read and write passes through it after the provider has been chosen.
 */
using UnityEngine;

using TelneRio.Providers;

namespace TelneRio.Formatters
{
	public class SaveLoadDirectFormatter : ISaveLoadFormatter {	

		public SaveLoadDirectFormatter() : base() {
		}

		public void SetInt(string key, int value, ISaveLoadProvider provider) {
			provider.SetInt(key, value);
		}

		public void SetFloat(string key, float value, ISaveLoadProvider provider) {
			provider.SetFloat(key, value);
		}

		public void SetString(string key, string value, ISaveLoadProvider provider) {
			provider.SetString(key, value);
		}

		/// <summary>
		/// The overloads without a default rely on the provider's own fallback for a missing key.
		/// </summary>
		public int GetInt(string key, ISaveLoadProvider provider) {
			return provider.GetInt(key);
		}

		public int GetInt(string key, int defaultValue, ISaveLoadProvider provider) {
			return provider.GetInt(key, defaultValue);
		}

		public float GetFloat(string key, ISaveLoadProvider provider) {
			return provider.GetFloat(key);
		}

		public float GetFloat(string key, float defaultValue, ISaveLoadProvider provider) {
			return provider.GetFloat(key, defaultValue);
		}

		public string GetString(string key, ISaveLoadProvider provider) {
			return provider.GetString(key);
		}

		public string GetString(string key, string defaultValue, ISaveLoadProvider provider) {
			return provider.GetString(key, defaultValue);
		}

		public void DeleteAll(ISaveLoadProvider provider) {
			// Clears whatever the provider clears; no key filtering happens here.
			provider.DeleteAll();
		}

		public void Save(ISaveLoadProvider provider) {
			provider.Save();
		}
	}

}
