/*
 * Reads and writes the same PlayerPrefs store as SaveLoadPlayerPrefsProvider, so both providers
 * see the same keys and values.
 */
using UnityEngine;

namespace TelneRio.Providers
{
	public class SaveLoadiCloudProvider : ISaveLoadProvider
	{	
		public SaveLoadiCloudProvider() : base()
		{
		}

		public bool IsRemotePrefsAvailable() { 
			// Always reports false.
			return false;
		}
		
		public void SetInt(string key, int value){
			PlayerPrefs.SetInt(key, value);
		}
		
		public void SetFloat(string key, float value){
			PlayerPrefs.SetFloat(key, value);
		}
		
		public void SetString(string key, string value){
			PlayerPrefs.SetString(key, value);
		}
		
		public int GetInt(string key) {
			return PlayerPrefs.GetInt(key);
		}
		
		public int GetInt(string key, int defaultValue) {
			return PlayerPrefs.GetInt(key, defaultValue);
		}
		
		public float GetFloat(string key) {
			// Falls back to 0f through the defaulted overload.
			return GetFloat(key, 0f);
		}
		
		public float GetFloat(string key, float defaultValue) {
			return PlayerPrefs.GetFloat(key, defaultValue);
		}
		
		public string GetString(string key) {
			return PlayerPrefs.GetString(key);
		}
		
		public string GetString(string key, string defaultValue) {
			return PlayerPrefs.GetString (key, defaultValue);
		}
		
		/// <summary>
		/// Empty: calls routed here leave all stored keys in place.
		/// </summary>
		public void DeleteAll(){
		}
		
		/// <summary>
		/// Empty: no explicit flush happens for this provider.
		/// </summary>
		public void Save(){
		}
		
	}
	
}
