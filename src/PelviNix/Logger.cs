/*
 * Filters and routes log messages. Each public overload narrows to the virtual Log with a
 * priority, severity and categories. That method checks the config, may append stack-derived
 * categories, tests priority, severity and categories against the config, and hands messages that
 * pass to the output. The config and output are protected fields, set by the constructor and
 * replaceable through Config or by subclasses such as PelviNixCoreModule.
 */
using UnityEngine;
using PelviNix.Output;
using PelviNix.Config;
using System.Linq;

using System.Diagnostics;
using System.Reflection;
using System;

using Debug = UnityEngine.Debug;

namespace PelviNix
{
	//	Handles output of debug messages in more advanced manner than bare Debug class in Unity.
	//	It uses configuration interface to determine how to handle the log. If it is supposed to print it or not based on settings etc.
	//	The output to log is serialized by OutputInterface so it can be implemented more freely than hardcoding logging to console.
	public class Logger
	{
		/// <summary>
		/// Both fields are dereferenced on every Log call without a check, so they must hold
		/// objects before any logging.
		/// </summary>
		protected IPelviNixOutput loggerOutput;
		protected IPelviNixConfig loggerConfig;

		public Logger()
		{
			// Console output through UnityOutput and DefaultConfig stay in effect until they are
			// replaced.
			loggerOutput = new UnityOutput();
			loggerConfig = new DefaultConfig();
		}

		public const int defaultPriority = 0;
		public const Severity defaultSeverity = Severity.Normal;

		public IPelviNixConfig Config
		{
			get
			{
				return loggerConfig;
			}
			set
			{
				loggerConfig = value;
			}
		}

		public void Log (object message, params string[] categories)
		{
			Log(message, defaultPriority, defaultSeverity, categories);
		}

		public void Log (object message, Severity severity, params string[] categories)
		{
			Log(message, defaultPriority, severity, categories);
		}

		/// <summary>
		/// The order matters: the Enabled check comes first, so a disabled logger skips the stack
		/// walk, and categories are extended before filtering, so generated names can match the
		/// configured list.
		/// </summary>
		public virtual void Log(object message, int priority = defaultPriority, Severity severity = defaultSeverity, params string[] categories)
		{
			if(!loggerConfig.Enabled)
			{
				return;
			}

			if(loggerConfig.AutogenerateStackTraceCategories)
			{
				// The array is passed by reference so a resized one can replace it; the caller's
				// own array is not changed, because Array.Resize allocates a new array.
				GenerateCategoriesFromStack(ref categories);
			}

			if(CanDisplayLog(priority, severity, categories))
			{
				loggerOutput.Log(message, priority, severity, categories);
			}
		}

		void GenerateCategoriesFromStack(ref string[] categories)
		{
			StackTrace st = new StackTrace ();
			// Index FrameCount - 1 is the outermost frame of the current thread's stack, not the
			// direct caller; a negative value means there are no frames, and the categories are
			// left as they were.
			int lastFrame = st.FrameCount - 1;

			if (lastFrame < 0) 
			{
				return;
			}

			StackFrame sf = st.GetFrame (lastFrame);
			MethodBase method = sf.GetMethod ();
			// Splits the declaring type's full name on dots: for example, Game.UI.Menu gives Game,
			// UI and Menu.
			string[] nameSpace = method.DeclaringType.FullName.Split('.');

			if (categories == null) 
			{
				// With no categories, the result is the namespace parts plus one extra slot; for
				// method Update on Game.UI.Menu it becomes Game, UI, Menu, Update.
				categories = nameSpace;
				System.Array.Resize<string> (ref categories, nameSpace.Length + 1);
			} 
			else
			{
				int lenght = categories.Length;
				// Otherwise the names are appended after the existing entries: Audio plus
				// Game.UI.Menu and Update gives a length of 1 + 3 + 1 = 5, that is Audio, Game,
				// UI, Menu, Update.
				System.Array.Resize (ref categories, categories.Length + nameSpace.Length + 1);
				System.Array.Copy (nameSpace, 0, categories, lenght, nameSpace.Length);
			}
			// The last slot, left null by the resize, always receives the method name.
			categories [categories.Length - 1] = method.Name;
		}

		public void LogWarning (object message, params string[] categories)
		{
			this.Log(message, Severity.Warning, categories);
		}

		public void LogWarning (object message, int priority = defaultPriority, params string[] categories)
		{
			// The warning and error helpers only fix the severity before delegating to the core
			// Log.
			this.Log(message, priority, Severity.Warning, categories);
		}

		public void LogError (object message, params string[] categories)
		{
			this.Log(message, Severity.Error, categories);
		}

		public void LogError (object message, int priority = defaultPriority, params string[] categories)
		{
			this.Log(message, priority, Severity.Error, categories);
		}
			
		public void LogFormat(string format, params object[] args)
		{
			// The format overloads without a categories argument pass an empty params array, so
			// only generated categories can match a non-empty configured list.
			Log(string.Format(format, args), defaultPriority, defaultSeverity);
		}

		public void LogFormat(int priority, string format, params object[] args)
		{
			Log(string.Format(format, args), priority, defaultSeverity);
		}

		public void LogFormat(Severity severity, string format, params object[] args)
		{
			// Resolves to the Log(object, Severity, params string[]) overload, which applies the
			// default priority.
			Log(string.Format(format, args), severity);
		}

		public void LogFormat(int priority, Severity severity, string format, params object[] args)
		{
			Log(string.Format(format, args), priority, severity);
		}

		public void LogFormat(string[] categories, string format, params object[] args)
		{
			Log(string.Format(format, args), categories);
		}

		public void LogFormat(int priority, string[] categories, string format, params object[] args)
		{
			Log(string.Format(format, args), priority, defaultSeverity, categories);
		}

		public void LogFormat(Severity severity, string[] categories, string format, params object[] args)
		{
			Log(string.Format(format, args), severity, categories);
		}

		public void LogFormat(int priority, Severity severity, string[] categories, string format, params object[] args)
		{
			Log(string.Format(format, args), priority, severity, categories);
		}

		public void LogWarningFormat(string format, params object[] args)
		{
			Log(string.Format(format, args), defaultPriority, Severity.Warning);
		}

		public void LogWarningFormat(int priority, string format, params object[] args)
		{
			Log(string.Format(format, args), priority, Severity.Warning);
		}

		public void LogWarningFormat(string[] categories, string format, params object[] args)
		{
			Log(string.Format(format, args), defaultPriority, Severity.Warning, categories);
		}

		public void LogWarningFormat(int priority, string[] categories, string format, params object[] args)
		{
			Log(string.Format(format, args), priority, Severity.Warning, categories);
		}

		public void LogErrorFormat(string format, params object[] args)
		{
			Log(string.Format(format, args), defaultPriority, Severity.Error);
		}

		public void LogErrorFormat(int priority, string format, params object[] args)
		{
			Log(string.Format(format, args), priority, Severity.Error);
		}

		public void LogErrorFormat(string[] categories, string format, params object[] args)
		{
			Log(string.Format(format, args), defaultPriority, Severity.Error, categories);
		}

		public void LogErrorFormat(int priority, string[] categories, string format, params object[] args)
		{
			Log(string.Format(format, args), priority, Severity.Error, categories);
		}

		/// <summary>
		/// A message passes only if priority &gt;= MinimumPriority, the severity's numeric enum
		/// value &gt;= MinimumSeverity's, and either no categories are configured or at least one
		/// configured category is among the message's. For example, with configured categories UI
		/// and Audio, a message tagged Game, UI passes and one tagged only Game fails. The severity
		/// order follows the Severity enum's underlying values.
		/// </summary>
		bool CanDisplayLog(int priority, Severity severity, params string[] categories)
		{
			//	Is priority OK?
			if(priority >= loggerConfig.MinimumPriority)
			{
				//	Is severity OK?
				if((int)severity >= (int)loggerConfig.MinimumSeverity)
				{
					// Are there no categories and no need for categories?
						// or
					// Are at least required categories present?
					if(loggerConfig.Categories == null
						||
						loggerConfig.Categories.Length == 0
						|| (categories != null && loggerConfig.Categories.Any(x => categories.Contains(x))))
					{
						// It is safe to print!
						return true;
					}
				}
			}

			return false;
		}
	}
}
