using UnityEngine;

namespace TelneRio.Providers
{
	/// <summary>
	/// A backend that stores values by key; Saver reaches it through its formatter.
	/// </summary>
	public interface ISaveLoadProvider
	{
		void SetInt( string key, int value );
		void SetFloat( string key, float value );
		void SetString( string key, string value );
		int GetInt( string key );
		int GetInt( string key, int defaultValue );
		float GetFloat( string key );
		float GetFloat( string key, float defaultValue );
		string GetString( string key );
		string GetString( string key, string defaultValue );
		void DeleteAll();
		void Save();
	}
}
