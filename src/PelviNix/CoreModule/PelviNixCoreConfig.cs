/*
 * Serializable logger settings: deserialization fills the public fields, and the IPelviNixConfig
 * properties expose them read-only to Logger, which checks them for every message.
 */
using UnityEngine;
using Coredian;

namespace PelviNix.CoreModule
{
	/// <summary>
	/// Loaded from JSON by PelviNixCoreModule.Initialize, which replaces the logger's default
	/// config with it.
	/// </summary>
	[System.Serializable]
	public class PelviNixCoreConfig : Config.IPelviNixConfig 
	{
		public PelviNixCoreConfig()
		{ }

		public bool enabled;
		public string[] categories;
		/// <summary>
		/// Starts as true when constructed, so stack-derived categories are added unless the loaded
		/// data sets it to false.
		/// </summary>
		public bool autogenerateCategories = true;
		public Severity minimumSeverity;

		[TypeSelector (typeof(PelviNix.Output.IPelviNixOutput))]
		public string outputType;

		//  PelviNix.Config.IPelviNixConfig
		public bool Enabled
		{
			get
			{
				return enabled;
			}
		}
		public string[] Categories
		{
			get
			{
				return categories;
			}
		}
		public int MinimumPriority
		{
			get
			{
				// Fixed at 0, so under this config any priority of 0 or above passes
				// Logger.CanDisplayLog.
				return 0;
			}
		}
		public Severity MinimumSeverity
		{
			get
			{
				return minimumSeverity;
			}
		}
		public bool AutogenerateStackTraceCategories
		{
			get
			{
				return autogenerateCategories;
			}
		}
	}
}
