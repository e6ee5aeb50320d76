/*
 * Stores values in Unity PlayerPrefs under the given keys, with one PlayerPrefs call per
 * operation.
 */
using UnityEngine;

namespace TelneRio.Providers
{
	public class SaveLoadPlayerPrefsProvider : ISaveLoadProvider {
		
		public SaveLoadPlayerPrefsProvider() : base() {
		}
		
		public void SetInt(string key, int value) {
			PlayerPrefs.SetInt(key, value);
		}
		
		public void SetFloat(string key, float value) {
			PlayerPrefs.SetFloat(key, value);
		}
		
		public void SetString(string key, string value) {
			PlayerPrefs.SetString (key, value);
		}
		
		public int GetInt(string key) {
			return PlayerPrefs.GetInt(key);
		}
		
		public int GetInt(string key, int defaultValue) {
			return PlayerPrefs.GetInt(key, defaultValue);
		}
		
		public float GetFloat(string key) {
			// Goes through the defaulted overload with 0f, the same fallback PlayerPrefs uses for
			// a missing key.
			return GetFloat(key, 0f);
		}
		
		public float GetFloat(string key, float defaultValue) {
			return PlayerPrefs.GetFloat(key, defaultValue);
		}
		
		public string GetString(string key) {
			return PlayerPrefs.GetString(key);
		}
		
		public string GetString(string key, string defaultValue) {
			return PlayerPrefs.GetString(key, defaultValue);
		}
		
		public void DeleteAll() {
			// Clears every PlayerPrefs key, including keys not written through this provider.
			PlayerPrefs.DeleteAll();
		}
		
		public void Save() {
			// PlayerPrefs.Save writes pending changes to disk; otherwise Unity saves them when the
			// application quits.
			PlayerPrefs.Save();
		}
		
	}

}
