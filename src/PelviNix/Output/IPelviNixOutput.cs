/*
 * Receives one message with its priority, severity and categories for output.
 */
using UnityEngine;

namespace PelviNix.Output
{
	public interface IPelviNixOutput
	{
		void Log(object message, int priority, Severity severity, params string[] categories);
	}
}
