/*
 * Wraps Logger as a Coredian core module. Initialize reads the logger settings from the Core
 * config store, installs the deserialized config, and replaces the output when the configured type
 * name differs from the current output's type. The ILog methods forward unchanged to the inherited
 * Logger methods, so filtering and output follow Logger.Log.
 */
using UnityEngine;
using Coredian;
using Coredian.Logger;
using Coredian.Utils;
using PelviNix;
using PelviNix.Config;

namespace PelviNix.CoreModule
{
    //	Allows for usage of logger as a Coredian Core Module
	public class PelviNixCoreModule : PelviNix.Logger, ICoreModule, ILog 
	{	
        Coredian.Data.IContainer container;

		/// <summary>
		/// Without a container at "valvitixLog/configuration", the default config and console
		/// output from the Logger constructor stay in place.
		/// </summary>
		public void Initialize()
		{
            container = Core.Data.Config.GetContainer("valvitixLog/configuration");
            if (container != null)
            {
				PelviNixCoreConfig newConfig = Coredian.Data.Serialization.JsonSerializer.instance.Deserialize(typeof(PelviNixCoreConfig), Core.Data.Config.GetContainer("valvitixLog/configuration")) as PelviNixCoreConfig;
                // From here on, every Log call reads Enabled, categories and minimums from the
                // loaded config instead of DefaultConfig.
                loggerConfig = newConfig;

                // Compares full type names, such as PelviNix.Output.UnityOutput, so an output
                // already of the configured type is kept rather than recreated.
                if(loggerOutput.GetType().FullName != newConfig.outputType)
                {
                    // ReflectionUtility builds the output from the configured type name, and it
                    // replaces the UnityOutput created by the Logger constructor.
                    loggerOutput = ReflectionUtility.CreateInstance(newConfig.outputType) as Output.IPelviNixOutput;
                }
            }
		}

		//  ILog

		public void Info (object message, params string[] categories)
		{
			// Each ILog method maps onto the matching Logger call, so Info uses normal severity
			// and the default priority of 0.
			this.Log(message, categories);
		}
		public void Warning (object message, params string[] categories)
		{
			this.LogWarning(message,categories);
		}
		public void Error (object message, params string[] categories)
		{
			this.LogError(message,categories);
		}
		public void InfoFormat (string format, params object[] args)
		{
			this.LogFormat(format, args);
		}
		public void InfoFormat (string[] categories, string format, params object[] args)
		{
			this.LogFormat(categories, format, args);
		}
		public void WarningFormat (string format, params object[] args)
		{
			this.LogWarningFormat(format, args);
		}
		public void WarningFormat (string[] categories, string format, params object[] args)
		{
			this.LogWarningFormat(categories, format, args);
		}
		public void ErrorFormat (string format, params object[] args)
		{
			this.LogErrorFormat(format, args);
		}
		public void ErrorFormat (string[] categories, string format, params object[] args)
		{
			this.LogErrorFormat(categories, format, args);
		}
	}
}
