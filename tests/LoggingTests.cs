/*
 * Exercises PelviNix.Log directly and through Core's logger module, capturing console text with
 * GameSession.Capture and checking which messages reach it. Both the static Log.Config and the
 * config.json container are shared across the process. Each test therefore changes them inside try
 * and puts the defaults back in finally. The module reads its configuration only when it is
 * initialized, so each change to the container is followed by Initialize before any logging.
 */
using System.Diagnostics;
using System.Linq;
using Coredian;
using Coredian.Data;
using Coredian.Logger;
using PelviNix;
using PelviNix.Config;
using PelviNix.CoreModule;
using Xunit;
using static Tests.GameSession;

namespace Tests
{
	public class LoggingTests
	{
		/// <summary>
		/// Single throws unless exactly one line holds the text, so each use also checks that the
		/// message printed once.
		/// </summary>
		static string Line(string output, string text)
		{
			return output.Split('\n').Single(x => x.Contains(text));
		}

		// PelviNix.Log prints through UnityOutput, filtered by enabled, priority, severity and
		// categories, with categories taken from the stack when asked.
		[Fact]
		public void LogPrintsToConsoleFilteredByItsConfig()
		{
			try
			{
				string output = Capture(() =>
				{
					Log.Info("plain");
					Log.Warning("careful");
					Log.Error("broken");
					Log.InfoFormat("{0} + {1}", 1, 2);
					// An int second argument is a priority. -1 is below what the default config
					// lets through, so nothing prints.
					Log.Info("below priority", -1);
				});
				Assert.DoesNotContain("Warning", Line(output, "plain"));
				Assert.Contains("Warning", Line(output, "careful"));
				Assert.Contains("Error", Line(output, "broken"));
				Assert.Contains("1 + 2", output);
				Assert.DoesNotContain("below priority", output);

				// When logging is disabled, even an error prints nothing.
				Log.Config = new PelviNixCoreConfig { enabled = false };
				Assert.DoesNotContain("hidden", Capture(() => Log.Error("hidden")));

				// Messages below Warning severity are dropped; Warning and Error pass.
				Log.Config = new PelviNixCoreConfig { enabled = true, minimumSeverity = Severity.Warning, autogenerateCategories = false };
				output = Capture(() => { Log.Info("info"); Log.Warning("warning"); Log.Error("error"); });
				Assert.DoesNotContain("info", output);
				Assert.Contains("warning", output);
				Assert.Contains("error", output);

				Log.Config = new PelviNixCoreConfig { enabled = true, categories = new[] { "net" }, autogenerateCategories = false };
				// A message passes when any of its categories is listed. "tagged" passes through
				// "net" although it also carries "ui", while "other" has only "ui".
				output = Capture(() => { Log.Info("tagged", "ui", "net"); Log.Info("other", "ui"); });
				Assert.Contains("tagged", output);
				Assert.DoesNotContain("other", output);

				// The outermost stack frame's type and method name become categories.
				StackTrace stack = new StackTrace();
				// The bottom frame of this call stack. With autogeneration on (it is not set on
				// the next line), its method name is a generated category and the message passes;
				// with autogeneration off, the same filter drops it.
				string outermost = stack.GetFrame(stack.FrameCount - 1).GetMethod().Name;
				Log.Config = new PelviNixCoreConfig { enabled = true, categories = new[] { outermost } };
				Assert.Contains("from the stack", Capture(() => Log.Info("from the stack")));
				Log.Config = new PelviNixCoreConfig { enabled = true, categories = new[] { outermost }, autogenerateCategories = false };
				Assert.DoesNotContain("from the stack", Capture(() => Log.Info("from the stack")));
			}
			finally
			{
				// Log.Config is static, so the default config is put back even when an assertion
				// fails.
				Log.Config = new DefaultConfig();
			}
		}

		// Core's logger module takes config.json's configuration; a raised severity or a
		// category filter there changes what prints once the module is initialized again.
		[Fact]
		public void CoreLogModuleFollowsConfigJson()
		{
			ILog log = Core.Log;
			// Core.Log is the PelviNix module, configured from config.json's
			// valvitixLog/configuration.
			Assert.IsType<PelviNixCoreModule>(log);
			Assert.Contains("ready", Capture(() => log.Info("ready")));

			IContainer configuration = Core.Data.Config.GetContainer("valvitixLog/configuration");
			try
			{
				// Changing the container alone has no effect until Initialize reads it again.
				configuration.GetValue("minimumSeverity").Value = "Warning";
				log.Initialize();
				string output = Capture(() => { log.Info("quiet"); log.Warning("loud"); log.ErrorFormat("{0} failed", "load"); });
				Assert.DoesNotContain("quiet", output);
				Assert.Contains("Warning", Line(output, "loud"));
				Assert.Contains("Error", Line(output, "load failed"));

				configuration.GetValue("minimumSeverity").Value = "Normal";
				configuration.GetContainer("categories").AddValue("0", "net");
				log.Initialize();
				// InfoFormat takes its categories as an array before the format string. Both
				// tagged calls pass; the untagged one does not.
				output = Capture(() => { log.Info("tagged", "net"); log.Info("untagged"); log.InfoFormat(new[] { "net" }, "{0}", "formatted"); });
				Assert.Contains("tagged", output);
				Assert.DoesNotContain("untagged", output);
				Assert.Contains("formatted", output);
			}
			finally
			{
				configuration.GetValue("minimumSeverity").Value = "Normal";
				// Removing "0" leaves the categories list empty again, which is how config.json
				// has it and what CoreTests expects.
				configuration.GetContainer("categories").Values.Remove("0");
				log.Initialize();
			}
			// After Initialize with the restored config, untagged messages print again.
			Assert.Contains("untagged", Capture(() => log.Info("untagged")));
		}
	}
}
