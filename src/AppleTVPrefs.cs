using UnityEngine;
using System.Runtime.InteropServices;


public class AppleTVPrefs {
	
#if UNITY_TVOS
	[DllImport ("__Internal")]
	private static extern void _SetIntNative(string key, int value);

	[DllImport ("__Internal")]
	private static extern void _SetStringNative(string key, string value);

	[DllImport ("__Internal")]
	private static extern void _SetFloatNative(string key, float value);

	[DllImport ("__Internal")]
	private static extern int _GetIntNative(string key, int defaultValue);

	[DllImport ("__Internal")]
	private static extern string _GetStringNative(string key, string defaultValue);

	[DllImport ("__Internal")]
	private static extern float _GetFloatNative(string key, float defaultValue);
	
	[DllImport ("__Internal")]
	private static extern bool _IsCloudAvalible();

	[DllImport ("__Internal")]
	private static extern void _Synchronize();

	[DllImport ("__Internal")]
	private static extern void _ResetAllValues();
#else
	private static void _SetIntNative(string key, int value) {}
	private static void _SetStringNative(string key, string value) {}
	private static void _SetFloatNative(string key, float value) {}
	private static int _GetIntNative(string key, int defaultValue) { return defaultValue; }
	private static string _GetStringNative(string key, string defaultValue) { return defaultValue; }
	private static float _GetFloatNative(string key, float defaultValue) { return defaultValue; }
	private static bool _IsCloudAvalible() { return false; }
	private static void _Synchronize() {}
	private static void _ResetAllValues() {}
#endif
	
	/// <summary>
	/// Gets a value indicating whether this instance is have access to iCloud.
	/// </summary>
	/// <value>
	/// <c>true</c> if this instance is available; otherwise, <c>false</c>.
	/// </value>
	public static bool isAvailable{
		get {
			if(Application.isEditor)
			{
				return false;
			}
			return _cachedIsAvalible;
		}
	}

	static AppleTVPrefs()
	{
		_cachedIsAvalible = _IsCloudAvalible ();
		Debug.Log ("iCloud is " + (_cachedIsAvalible ? "avalivble." : " NOT avalible."));
	}
	private static bool _cachedIsAvalible = false;

	/// <summary>
	/// Shares data between devices - call it as offen as you want
	/// </summary>
	public static void Synchronize()
	{
		if(Application.isEditor)
		{
			return;
		}
		_Synchronize ();
	}
	
	
	/// <summary>
	/// Resets all values.
	/// </summary>
	public static void ResetValues()
	{
		if(Application.isEditor)
		{
			return;
		}
		_ResetAllValues ();
	}


	/// <summary>
	/// Sets the int.
	/// </summary>
	/// <param name='key'>
	/// Key.
	/// </param>
	/// <param name='value'>
	/// Value.
	/// </param>
	public static void SetInt (string key, int value)
	{
		if(Application.isEditor)
		{
			return;
		}
		_SetIntNative (key, value);
	}
	
	/// <summary>
	/// Sets the string.
	/// </summary>
	/// <param name='key'>
	/// Key.
	/// </param>
	/// <param name='value'>
	/// Value.
	/// </param>
	public static void SetString (string key, string value)
	{
		if(Application.isEditor)
		{
			return;
		}
		_SetStringNative (key, value);
	}
	
	/// <summary>
	/// Sets the float.
	/// </summary>
	/// <param name='key'>
	/// Key.
	/// </param>
	/// <param name='value'>
	/// Value.
	/// </param>
	public static void SetFloat (string key, float value)
	{
		if(Application.isEditor)
		{
			return;
		}
		_SetFloatNative (key, value);
	}
	
	/// <summary>
	/// Gets the int.
	/// </summary>
	/// <returns>
	/// The int.
	/// </returns>
	/// <param name='key'>
	/// Key.
	/// </param>
	public static int GetInt (string key)
	{
		if(Application.isEditor)
		{
			return 0;
		}
		return _GetIntNative(key, 0);
	}
	
	/// <summary>
	/// Gets the string.
	/// </summary>
	/// <returns>
	/// The string.
	/// </returns>
	/// <param name='key'>
	/// Key.
	/// </param>
	public static string GetString (string key)
	{
		if(Application.isEditor)
		{
			return string.Empty;
		}
		return _GetStringNative(key, string.Empty);
	}
	
	/// <summary>
	/// Gets the float.
	/// </summary>
	/// <returns>
	/// The float.
	/// </returns>
	/// <param name='key'>
	/// Key.
	/// </param>
	public static float GetFloat (string key)
	{
		if(Application.isEditor)
		{
			return 0;
		}
		return _GetFloatNative(key, 0);
	}
	
	/// <summary>
	/// Gets the int.
	/// </summary>
	/// <returns>
	/// The int.
	/// </returns>
	/// <param name='key'>
	/// Key.
	/// </param>
	/// <param name='defaultValue'>
	/// Default value.
	/// </param>
	public static int GetInt (string key, int defaultValue)
	{
		if(Application.isEditor)
		{
			return defaultValue;
		}
		return _GetIntNative(key, defaultValue);
	}
	
	/// <summary>
	/// Gets the string.
	/// </summary>
	/// <returns>
	/// The string.
	/// </returns>
	/// <param name='key'>
	/// Key.
	/// </param>
	/// <param name='defaultValue'>
	/// Default value.
	/// </param>
	public static string GetString (string key, string defaultValue)
	{
		if(Application.isEditor)
		{
			return defaultValue;
		}
		return _GetStringNative(key, defaultValue);
	}
	
	/// <summary>
	/// Gets the float.
	/// </summary>
	/// <returns>
	/// The float.
	/// </returns>
	/// <param name='key'>
	/// Key.
	/// </param>
	/// <param name='defaultValue'>
	/// Default value.
	/// </param>
	public static float GetFloat (string key, float defaultValue)
	{
		if(Application.isEditor)
		{
			return defaultValue;
		}
		return _GetFloatNative(key, defaultValue);
	}
}
