using System;
using System.IO;
using Coredian;
using Coredian.Data;
using Coredian.Save;
using TelneRio;
using UnityEngine;
using Xunit;
using static Tests.GameSession;

namespace Tests
{
	public class SaveTests
	{
		public SaveTests()
		{
			Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", Path.Combine(Path.GetTempPath(), "save-tests-" + Guid.NewGuid() + ".json"));
		}

		// Values go through a named provider and through the default one (config.json's
		// "playerPrefs"), smart properties stay in step both ways, and a missing provider is
		// reported through Core.Exceptions.
		[Fact]
		public void SaveModuleKeepsValuesThroughProvidersAndSmartProperties()
		{
			ISave save = Core.Save;

			save.SetInt("coins", 12, "iCloud");
			save.SetFloat("volume", 0.5f, "playerPrefs");
			save.SetString("name", "bird", "playerPrefs");
			Assert.Equal(12, save.GetInt("coins", "iCloud"));
			Assert.Equal(0.5f, save.GetFloat("volume", "playerPrefs"));
			Assert.Equal("bird", save.GetString("name", "", "playerPrefs"));
			Assert.Equal(4, save.GetInt("unsaved", 4, "iCloud"));

			save.SetInt("best", 40);
			Assert.Equal(40, PlayerPrefs.GetInt("best"));
			Assert.Equal(40, save.GetInt("best", "playerPrefs"));
			Assert.Equal(7, save.GetInt("unsaved", 7));
			Assert.Equal("none", save.GetString("unsaved", "none"));
			Saver saver = new Saver();
			saver.SetInt("plain", 9);
			Assert.Equal(9, saver.GetInt("plain", "playerPrefs"));

			SmartProperty<int> streak = save.GetIntProperty("streak");
			int notified = 0;
			streak.valueChanged += x => notified = x;
			save.SetInt("streak", 3, "playerPrefs");
			Assert.Equal(3, streak.Value);
			Assert.Equal(3, notified);
			streak.Value = 5;
			Assert.Equal(5, save.GetInt("streak"));
			Assert.Same(streak, save.GetIntProperty("streak"));

			string output = Capture(() => Assert.Throws<ArgumentException>(() => save.SetInt("coins", 1, "dropbox")));
			Assert.Contains("Error", output);
			Assert.Contains("\"dropbox\"", output);
			Assert.Throws<ArgumentException>(() => save.GetString("name", "", "dropbox"));
			Assert.Equal(12, save.GetInt("coins", "iCloud"));
		}

		// A provider whose type does not resolve is not registered, so its key is reported missing,
		// while the others keep working.
		[Fact]
		public void ProviderWithUnknownTypeIsNotRegistered()
		{
			ISave save = Core.Save;
			IContainer iCloud = Core.Data.Config.GetContainer("saveLoad/configuration/providersConfigs/1");
			string typeName = iCloud.GetValue("providerTypeName").Value;
			try
			{
				iCloud.GetValue("providerTypeName").Value = "TelneRio.Providers.NoSuchProvider";
				save.Initialize();
				Capture(() => Assert.Throws<ArgumentException>(() => save.GetInt("coins", "iCloud")));
				save.SetInt("coins", 2, "playerPrefs");
				Assert.Equal(2, save.GetInt("coins"));
			}
			finally
			{
				iCloud.GetValue("providerTypeName").Value = typeName;
				save.Initialize();
			}
			Assert.Equal(2, save.GetInt("coins", "iCloud"));
		}

		// A smart property starts from the saved value, one over an unsaved string key takes its
		// first write, and writing a property's current value again does not notify its listeners.
		[Fact]
		public void SmartPropertiesFollowSavedValuesAndNotifyOnlyOnChange()
		{
			ISave save = Core.Save;
			string key = "title-" + Guid.NewGuid();
			save.SetString(key, "ace", "playerPrefs");
			Assert.Equal("ace", save.GetStringProperty(key).Value);

			string unsaved = "motto-" + Guid.NewGuid();
			SmartProperty<string> motto = save.GetStringProperty(unsaved);
			save.SetString(unsaved, "go", "iCloud");
			Assert.Equal("go", motto.Value);

			SmartProperty<float> volume = save.GetFloatProperty("music");
			int notifications = 0;
			volume.valueChanged += x => notifications++;
			save.SetFloat("music", 0.25f, "playerPrefs");
			save.SetFloat("music", 0.25f, "iCloud");
			volume.Value = 0.25f;
			Assert.Equal(1, notifications);
			volume.Value = 1f;
			Assert.Equal(2, notifications);
			Assert.Equal(1f, save.GetFloat("music", "iCloud"));
		}
	}
}
