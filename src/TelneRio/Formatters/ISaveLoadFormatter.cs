/*
 * Declares key-based reads and writes of int, float and string values through a passed provider,
 * plus clearing and saving on that provider.
 */
using TelneRio.Providers;
using UnityEngine;

namespace TelneRio.Formatters
{
	public interface ISaveLoadFormatter
	{
		void SetInt( string key, int value, ISaveLoadProvider provider );
		void SetFloat( string key, float value, ISaveLoadProvider provider );
		void SetString( string key, string value, ISaveLoadProvider provider );
		/// <summary>
		/// Each getter comes with and without a default, and the form without one leaves the
		/// missing-key result to the implementation.
		/// </summary>
		int GetInt( string key, ISaveLoadProvider provider );
		int GetInt( string key, int defaultValue, ISaveLoadProvider provider );
		float GetFloat( string key, ISaveLoadProvider provider );
		float GetFloat( string key, float defaultValue, ISaveLoadProvider provider );
		string GetString( string key, ISaveLoadProvider provider );
		string GetString( string key, string defaultValue, ISaveLoadProvider provider );
		void DeleteAll( ISaveLoadProvider provider );
		void Save( ISaveLoadProvider provider );
	}
}
