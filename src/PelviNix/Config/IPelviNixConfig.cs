/*
 * Declares configuration for an enabled flag, categories, minimum priority and minimum severity.
 */
using UnityEngine;

namespace PelviNix.Config
{
	public interface IPelviNixConfig
	{
		bool Enabled { get; }
		string[] Categories { get; }
		int MinimumPriority { get; }
		Severity MinimumSeverity { get; }
		bool AutogenerateStackTraceCategories { get; }
	}
}

namespace PelviNix
{
	/// <summary>
	/// Values follow declaration order: Normal is 0, Warning 1, Error 2.
	/// </summary>
	public enum Severity
	{
		Normal,
		Warning,
		Error
	}
}
