/*
 * Checks Coredian's Core through its shared static configuration and its module lookup. Two test
 * module interfaces carry the attributes Core reads: a config key with a default type name, and
 * the list of modules that must be made first. DefaultTestModule serves both interfaces and
 * records each Initialize call in a static list, which shows the order the modules were made in.
 * Core.Data.Config is one tree for the whole process, so the second test adds its "core/modules"
 * entry only for its own run and removes it again in finally.
 */
using System.Collections.Generic;
using Coredian;
using Coredian.Data;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The key is looked up under config, and the named type is used when the key holds nothing.
	/// ITestModule needs IData and IRequiredTestModule to exist before it.
	/// </summary>
	[ModuleTypeKey("core/modules/testModuleType", "Tests.DefaultTestModule")]
	[ModuleRequiredAttrribute(typeof(IData), typeof(IRequiredTestModule))]
	public interface ITestModule : ICoreModule
	{
	}

	/// <summary>
	/// With an empty required list, this module can be made without any other.
	/// </summary>
	[ModuleTypeKey("core/modules/requiredTestModuleType", "Tests.DefaultTestModule")]
	[ModuleRequiredAttrribute()]
	public interface IRequiredTestModule : ICoreModule
	{
	}

	public class DefaultTestModule : ITestModule, IRequiredTestModule
	{
		/// <summary>
		/// Static and filled in call order, so it lists every module initialized in this process.
		/// </summary>
		public static List<string> initialized = new List<string>();

		public void Initialize()
		{
			initialized.Add(GetType().Name);
		}
	}

	public class ConfiguredTestModule : DefaultTestModule
	{
	}

	public class CoreTests
	{
		// Core.Data.Config holds config.json's tree.
		[Fact]
		public void DataConfigHoldsConfigJsonTree()
		{
			Container config = Core.Data.Config;

			IContainer log = config.GetContainer("valvitixLog/configuration");
			Assert.Equal("true", log.GetValue("enabled").Value);
			Assert.Equal("PelviNix.Output.UnityOutput", log.GetValue("outputType").Value);
			// The categories container in config.json is empty, so no category filter applies by
			// default.
			Assert.Empty(log.GetContainer("categories").Values);

			IContainer save = config.GetContainer("saveLoad").GetContainer("configuration");
			Assert.Equal("playerPrefs", save.GetValue("defaultProvider").Value);
			// Containers can also be reached by '/' paths, with a list entry addressed by its
			// index as a key ("providersConfigs/1").
			Assert.Equal("iCloud", save.GetContainer("providersConfigs/1").GetValue("providerKey").Value);
			// A path with a missing part gives null instead of throwing.
			Assert.Null(config.GetContainer("saveLoad/missing"));
		}

		// A module type named in config replaces the default one; modules are made after the
		// modules they require and are initialized once.
		[Fact]
		public void ModuleTypeFromConfigReplacesDefault()
		{
			Container config = Core.Data.Config;
			// "core" may be absent from config.json; remembering this lets finally remove only
			// what this test added.
			bool hadCore = config.ContainsContainer("core");
			if (!hadCore)
			{
				config.AddContainer("core", new Container());
			}
			Container modules = new Container();
			modules.AddValue("testModuleType", "Tests.ConfiguredTestModule");
			config.GetContainer("core").AddContainer("modules", modules);
			try
			{
				ITestModule module = Core.GetModule<ITestModule>();
				Assert.IsType<ConfiguredTestModule>(module);
				// Its key has no config entry, so the default type named in the attribute is used.
				Assert.IsType<DefaultTestModule>(Core.GetModule<IRequiredTestModule>());
				// A second request returns the same instance, not a new one.
				Assert.Same(module, Core.GetModule<ITestModule>());
				// The required module is initialized before the module that needs it, and each is
				// initialized once.
				Assert.Equal(new[] { "DefaultTestModule", "ConfiguredTestModule" }, DefaultTestModule.initialized);
			}
			finally
			{
				config.GetContainer("core").Containers.Remove("modules");
				if (!hadCore)
				{
					config.Containers.Remove("core");
				}
			}
		}
	}
}
