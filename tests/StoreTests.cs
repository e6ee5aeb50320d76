using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class StoreTests : GameSession
	{
		// The store shows the pack amounts and keeps its preset prices; packs, unlock all and
		// locked easy mode reach the store, which answers unpaid: nothing changes.
		[Theory]
		[InlineData("{}", "500", "10 000")]
		[InlineData("{\"DIAMONDS_IAP_VALUES\":\"100;200;300;2500\"}", "100", "2 500")]
		public void StoreShowsPacksAndGrantsNothingUnpaid(string remote, string first, string last)
		{
			Open(remote);
			string log = Type("tap GetDiamonds", "show", "tap GetDiamondsMenuController.iApClick_01",
				"tap GetDiamondsMenuController.UnlockAll", "tap BackFromGetDiamonds", "tap EasyMode");

			Assert.Contains("DiamondPack1_Amount: " + first, log);
			Assert.Contains("DiamondPack4_Amount: " + last, log);
			Assert.Contains("DiamondPack1_Price: $0.99", log);
			Assert.Contains("purchase of small_diamond_pack not paid", log);
			Assert.Contains("purchase of unlock_all not paid", log);
			Assert.Contains("purchase of easy_mode not paid", log);
			Assert.Equal(0, Shared.Diamonds);
			Assert.False(Shared.IsPlayerUnlocked(1));
			Assert.False(Shared.IsEasyModeUnlocked());
			Assert.False(GameManager.IsEasyMode);
			Assert.True(Shared.MainScene.EasyModeButton_Locked_Basic.activeInHierarchy);
			Assert.Equal(ColorTheme.Normal, ColorController.CurrentTheme);
		}

		// A product a test marks bought is granted: a pack's diamonds once (it is used up), all
		// characters, easy mode.
		[Fact]
		public void BoughtProductsAreGranted()
		{
			Open();
			PluginManager.MarkBoughtForTest("medium_diamond_pack");
			PluginManager.MarkBoughtForTest("unlock_all");
			PluginManager.MarkBoughtForTest("easy_mode");
			Type("tap GetDiamonds", "tap GetDiamondsMenuController.iApClick_02", "tap GetDiamondsMenuController.iApClick_02",
				"tap GetDiamondsMenuController.UnlockAll", "tap BackFromGetDiamonds", "tap EasyMode");

			Assert.Equal(1500, Shared.Diamonds);
			Assert.True(Enumerable.Range(0, 67).All(Shared.IsPlayerUnlocked));
			Assert.True(Shared.IsEasyModeUnlocked());
		}

		// Like and follow pay when the player comes back more than 5 s later, rate me at once;
		// each once, and their badges hide.
		[Fact]
		public void SocialRewardsPayOnceAndHideBadges()
		{
			Open("{\"REWARD_FACEBOOK\":\"25\",\"REWARD_TWITTER\":\"30\",\"REWARD_RATE_ME\":\"40\"}");
			Assert.True(Shared.MainScene.FacebookBirbs[1].Badge.activeSelf);
			Type("tap TwitterFollow", "pause", "wait 2", "resume");
			Assert.Equal(0, Shared.Diamonds);

			string log = Type("tap FaceboolLike", "pause", "wait 6", "resume", "tap FaceboolLike", "pause", "wait 6", "resume",
				"tap TwitterFollow", "pause", "wait 6", "resume", "tap RateMe", "tap RateMe");

			Assert.Equal(95, Shared.Diamonds);
			Assert.Contains("ReviewPage", log);
			MainSceneController menu = Shared.MainScene;
			Assert.True(menu.FacebookBirbs.Concat(menu.TwitterBirbs).Concat(menu.RateMeBirbs).All(b => !b.Badge.activeSelf));
		}

		// No video: the badge hides and the tap grants nothing.
		[Fact]
		public void NoVideoHidesBadgeAndGrantsNothing()
		{
			Open("{\"REWARD_VIDEOFORCOINS\":\"15\"}");
			string log = Type("tap WatchVideo");

			Assert.False(Shared.MainScene.WatchVideoBirbs[0].Badge.activeSelf);
			Assert.Contains("no video available for MENU", log);
			Assert.Equal(0, Shared.Diamonds);
		}

		// The pages reach the plugin stand-in, the leaderboard of the current mode; unlocking a
		// character reports the hunter achievement.
		[Fact]
		public void ServicesReachThePluginAndReportProgress()
		{
			Open();
			Type("tap Leaderboards", "tap Achievements", "tap MoreGames", "tap Redeem", "tap RateMe");
			Shared.ToggleEasyMode(true);
			Type("tap Leaderboards");
			Shared.SetPlayerLockState(7, true);

			Assert.Equal(new[] { "Leaderboard GC_TowerDash_NormalMode", "Achievements", "MoreGames", "RedeemCode", "ReviewPage ", "Leaderboard GC_TowerDash_EasyMode" }, PluginManager.Shown);
			Assert.Equal(4f / 67f * 100f, PluginManager.ReportedAchievements["GC_ACHI_TowerDash_Hunter"], 3);
		}

		// Lock states, prices and the selection; tapping buys an affordable character and
		// selects it, an unaffordable one leads to the store.
		[Theory]
		[InlineData("{}", "250", "500")]
		[InlineData("{\"CHARACTERS_PRICES\":\"0;70;80\"}", "70", "5 000")]
		public void CharactersScreenShowsLockPriceAndSelection(string remote, string price1, string price30)
		{
			Open(remote);
			string log = Type("tap GetCharacters", "show");
			Assert.Contains("Character_001: nameless - locked " + price1, log);
			Assert.Contains("Character_030: nameless - locked " + price30, log);
			Assert.Contains("Character_064: nameless - selected", log);
			Assert.Contains("Character_065: nameless - unlocked", log);

			Shared.Diamonds = 300;
			log = Type("tap GetCharactersMenuController.SelectCharacter 1", "show");
			Assert.Contains("Character_001: nameless - selected", log.Substring(log.LastIndexOf("Character_000")));
			Assert.Contains("Character_064: nameless - unlocked", log.Substring(log.LastIndexOf("Character_000")));
			Assert.Equal(300 - int.Parse(price1), Shared.Diamonds);
			Assert.True(PluginManager.ReportedAchievements.ContainsKey("GC_ACHI_TowerDash_Hunter"));

			Type("tap GetCharactersMenuController.SelectCharacter 30");
			Assert.True(Shared.MainScene.isFromNoDiamondsOnGetCharacter);
			Assert.True(Shared.MainScene.GetDiamondsContainer.activeSelf);
			Assert.Equal(1, Shared.SelectedPlayer);
		}
	}
}
