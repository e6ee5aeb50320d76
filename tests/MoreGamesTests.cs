/*
 * Checks the more-games entry end to end. Entry builds an AppIcon hierarchy by hand; the test
 * fills two entries through Set, then reads back the title, star fills, install graphics, icon
 * state and the window manager's load lists. EngineHost is reset and the window manager created
 * before either Set. Alpha's icon path is registered as a resource and beta's is not, while only
 * beta is marked installed, so the two entries take opposite branches. The installed set is
 * static, so the test removes its entry at the end.
 */
using System.Linq;
using BRANODEX.MoreGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	public class MoreGamesTests
	{
		// An entry as the more-games window holds it: icon, title, and under the first child the
		// installed graphics and five stars (base images 0-4, fill images 5-9).
		static AppIcon Entry(string name, out GameObject stars)
		{
			GameObject root = new GameObject(name);
			GameObject content = new GameObject("Content");
			content.transform.parent = root.transform;
			new GameObject("HasApp").transform.parent = content.transform;
			new GameObject("DontHaveApp").transform.parent = content.transform;
			stars = new GameObject("Stars");
			stars.transform.parent = content.transform;
			for (int i = 0; i < 10; i++)
			{
				GameObject star = new GameObject("Star" + i);
				star.transform.parent = stars.transform;
				star.AddComponent<Image>();
			}
			AppIcon entry = root.AddComponent<AppIcon>();
			entry.icon = new GameObject("Icon").AddComponent<RawImage>();
			// Starts disabled so the later enabled check shows that the successful load turned it
			// on.
			entry.icon.enabled = false;
			entry.appName = new GameObject("Title").AddComponent<Text>();
			return entry;
		}

		// Set shows title, stars and install state; the icon's load result reaches the window
		// manager; a click logs and opens the store page, or the app once it is installed.
		[Fact]
		public void EntryShowsAppAndOpensStoreOrApp()
		{
			EngineHost.Reset();
			ValvitixMoreGamesWindowManager window = new GameObject("MoreGames").AddComponent<ValvitixMoreGamesWindowManager>();
			Texture2D texture = new Texture2D(2, 2);
			EngineHost.RegisterResource("MoreGames/alpha", texture);
			PluginManager.InstalledApps.Add("com.beta");

			GameObject alphaStars;
			AppIcon alpha = Entry("Alpha", out alphaStars);
			alpha.Set(new PMMGAppInfo { appId = "com.alpha", title = "Alpha", iconInResources = "MoreGames/alpha", rating = 3.4f });
			GameObject betaStars;
			AppIcon beta = Entry("Beta", out betaStars);
			beta.Set(new PMMGAppInfo { appId = "com.beta", title = "Beta", iconInResources = "MoreGames/missing", rating = 0f });

			Assert.Equal("Alpha", alpha.appName.text);
			float[] fills = Enumerable.Range(5, 5).Select(i => alphaStars.transform.GetChild(i).GetComponent<Image>().fillAmount).ToArray();
			// A rating of 3.4 gives three full stars, 0.4 on the fourth and 0 on the fifth;
			// rounding to three places absorbs float error in the partial fill.
			Assert.Equal(new[] { 1f, 1f, 1f, 0.4f, 0f }, fills.Select(f => (float)System.Math.Round(f, 3)).ToArray());
			Assert.True(alphaStars.activeSelf);
			// A zero rating leaves the whole star group hidden.
			Assert.False(betaStars.activeSelf);
			Assert.True(alpha.DontHaveApp.activeSelf);
			Assert.False(alpha.HasApp.activeSelf);
			Assert.True(beta.HasApp.activeSelf);
			Assert.False(beta.DontHaveApp.activeSelf);

			Assert.Same(texture, alpha.icon.texture);
			Assert.True(alpha.icon.enabled);
			Assert.False(beta.icon.enabled);
			Assert.Equal(new[] { alpha }, window.LoadedIcons);
			Assert.Equal(new[] { beta }, window.FailedIcons);

			alpha.OnPointerClick(null);
			Assert.Equal("Store com.alpha", PluginManager.Shown.Last());
			beta.OnPointerClick(null);
			Assert.Equal("com.beta", AndroidUtilitiesManager.Instance.Opened.Last());
			// Only the last two logged events are searched, so events logged earlier in the run
			// stay out of the comparison.
			Assert.Equal(new[] { "com.alpha", "com.beta" }, PluginManager.LoggedEvents.Skip(PluginManager.LoggedEvents.Count - 2)
				.Where(e => e.Key == "MoreGames DisplayStore").Select(e => e.Value["appId"]).ToArray());
			// InstalledApps is shared static state, so later tests would otherwise see beta as
			// installed.
			PluginManager.InstalledApps.Remove("com.beta");
		}
	}
}
