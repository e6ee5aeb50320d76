using UnityEngine;

namespace PelviNix.Config
{
	/// <summary>
	/// The logger's start config: enabled, no category filter, priority 0, Normal severity and no
	/// categories from the stack.
	/// </summary>
	public class DefaultConfig : IPelviNixConfig
	{
		public bool Enabled
		{
			get
			{
				return true;
			}
		}
		public string[] Categories
		{
			get
			{
				return new string[0];
			}
		}
		public int MinimumPriority
		{
			get
			{
				return 0;
			}
		}
		public Severity MinimumSeverity
		{
			get
			{
				return Severity.Normal;
			}
		}
		public bool AutogenerateStackTraceCategories
		{
			get
			{
				return false;
			}
		}
	}
}
