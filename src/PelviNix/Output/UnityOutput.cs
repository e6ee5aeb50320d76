/*
 * Sends each message to the Unity console with Debug.Log, LogWarning or LogError chosen by
 * severity; the priority and categories are not printed.
 */
using UnityEngine;

using Debug = UnityEngine.Debug;

namespace PelviNix.Output
{
	//	How to send output to console in Unity
	public class UnityOutput : IPelviNixOutput 
	{
		public void Log(object message, int priority, Severity severity, params string[] categories)
		{
			// Any Severity value outside these three cases prints nothing.
			switch(severity)
			{
			case Severity.Normal:
				Debug.Log(message);
				break;
			case Severity.Warning:
				Debug.LogWarning(message);
				break;
			case Severity.Error:
                Debug.LogError(message);
				break;   
			}
		}
	}
}
