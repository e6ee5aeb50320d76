/*
 * Static facade over one private Logger, so callers can log without creating or holding an
 * instance. Each overload forwards to the matching Logger method. That method applies config
 * filtering and writes to the Logger's default console output. Assigning Config changes the
 * filtering for all later static calls.
 */
using UnityEngine;
using PelviNix.Config;

namespace PelviNix
{
	// Handles simple access to logger without need to instantiate an object
    // This structure would not suit CoreModule as paradigm had been broken at some point
	public class Log
	{
		/// <summary>
		/// One logger shared by every static call, created once with the default output and config;
		/// PelviNixCoreModule is a separate Logger instance.
		/// </summary>
		static readonly Logger loggerInstance = new Logger();

        //  Allows for config exchange on the fly
		public static IPelviNixConfig Config 
		{
			get
			{
				// Returns the config object the shared logger is using right now.
				return loggerInstance.Config;
			}
			set
			{
				// The new config is read on every later call, because Logger.Log consults it for
				// Enabled, for category generation and for filtering.
				loggerInstance.Config = value;
			}
		}

        // 7 versions of simple logging functions without forcing user to use priorities, severities, and categories

		public static void Info (object message, params string[] categories)
		{
			// The categories passed here only act as filters: CanDisplayLog shows the message if
			// any configured category appears among them.
			loggerInstance.Log(message, categories);
		}

		public static void Info (object message, Severity severity, params string[] categories)
		{
			// Lets an Info call carry any Severity, for example Severity.Warning, without going
			// through Warning.
			loggerInstance.Log(message, severity, categories);
		}

		public static void Info (object message, int priority = Logger.defaultPriority, Severity severity = Logger.defaultSeverity, params string[] categories)
		{
			// The priority is compared against the config's MinimumPriority; with every default
			// this equals Log(message, 0, Severity.Normal, categories).
			loggerInstance.Log(message, priority, severity, categories);
		}

		public static void Warning (object message, params string[] categories)
		{
			// Warning and Error fix the severity and leave the priority at Logger.defaultPriority,
			// which is 0.
			loggerInstance.LogWarning(message,categories);
		}

		public static void Warning (object message, int priority = Logger.defaultPriority, params string[] categories)
		{
			loggerInstance.LogWarning(message, priority, categories);
		}

		public static void Error (object message, params string[] categories)
		{
			loggerInstance.LogError(message,categories);
		}

		public static void Error (object message, int priority = Logger.defaultPriority, params string[] categories)
		{
			// Same as Warning but with Severity.Error; the priority is still checked against
			// MinimumPriority.
			loggerInstance.LogError(message, priority, categories);
		}

        //  16 versions of formatted write functions 

        #region Info

        public static void InfoFormat(string format, params object[] args)
		{
			// The format overloads run string.Format before any filtering, so the formatting cost
			// is paid even when the message is later dropped.
			loggerInstance.LogFormat(format, args);
		}

		public static void InfoFormat(int priority, string format, params object[] args)
		{
			loggerInstance.LogFormat(priority, format, args);
		}

		public static void InfoFormat(Severity severity, string format, params object[] args)
		{
			loggerInstance.LogFormat(severity, format, args);
		}

		public static void InfoFormat(int priority, Severity severity, string format, params object[] args)
		{
			loggerInstance.LogFormat(priority, severity, format, args);
		}

		public static void InfoFormat(string[] categories, string format, params object[] args)
		{
			// Formats first, then passes the categories on at normal severity and default
			// priority.
			loggerInstance.LogFormat(categories, format, args);
		}

		public static void InfoFormat(int priority, string[] categories, string format, params object[] args)
		{
			loggerInstance.LogFormat(priority, categories, format, args);
		}

		public static void InfoFormat(Severity severity, string[] categories, string format, params object[] args)
		{
			loggerInstance.LogFormat(severity, categories, format, args);
		}

		public static void InfoFormat(int priority, Severity severity, string[] categories, string format, params object[] args)
		{
			// The fullest form; every other InfoFormat differs from it only in which values fall
			// back to the Logger defaults.
			loggerInstance.LogFormat(priority, severity, categories, format, args);
		}

        #endregion

        #region Warning

        public static void WarningFormat(string format, params object[] args)
		{
			// The warning format variants take no severity, because Logger supplies
			// Severity.Warning.
			loggerInstance.LogWarningFormat(format, args);
		}

		public static void WarningFormat(int priority, string format, params object[] args)
		{
			loggerInstance.LogWarningFormat(priority, format, args);
		}

		public static void WarningFormat(string[] categories, string format, params object[] args)
		{
			loggerInstance.LogWarningFormat(categories, format, args);
		}

		public static void WarningFormat(int priority, string[] categories, string format, params object[] args)
		{
			loggerInstance.LogWarningFormat(priority, categories, format, args);
		}
			
        #endregion

        #region Error

        public static void ErrorFormat(string format, params object[] args)
		{
			// Same shape for errors, with Severity.Error fixed by Logger.
			loggerInstance.LogErrorFormat(format, args);
		}

		public static void ErrorFormat(int priority, string format, params object[] args)
		{
			loggerInstance.LogErrorFormat(priority, format, args);
		}

		public static void ErrorFormat(string[] categories, string format, params object[] args)
		{
			loggerInstance.LogErrorFormat(categories, format, args);
		}

		public static void ErrorFormat(int priority, string[] categories, string format, params object[] args)
		{
			loggerInstance.LogErrorFormat(priority, categories, format, args);
		}

        #endregion

    }
}
