/*
 * Tracks player statistics and flags in PlayerPrefs through static properties, and each setter
 * saves PlayerPrefs right after writing its key. The event methods raise a counter through its
 * property, which reads, adds, writes and saves, and then pass the new total to
 * ZENVINIAHandler.OnAchievement. The interval fields and the two plain ints are held only in
 * memory. Retries falls back to PurchaseManager.startRetryAmount until a value is first stored.
 */
using UnityEngine;

public class ZENVINIAStatistics : MonoBehaviour
{
	/// <summary>
	/// These four intervals start at 3 and are never persisted here, so each launch begins from
	/// these values.
	/// </summary>
	public static int promptChallengedInterval = 3;
	public static int promptChallengingInterval = 3;
	public static int promptChallengedFreeInterval = 3;
	public static int promptChallengingFreeInterval = 3;
	public static int randomRoundsToFBPrompt;

	public static int timeToAutoRefresh;


	/// <summary>
	/// Each setter saves at once, so a single ++ on one of these properties means a read, a write
	/// and a flush.
	/// </summary>
	public static int randomBattlesOpened
	{
		get
		{
			return PlayerPrefs.GetInt("RandomBattlesOpened",0);
		}
		set
		{
			PlayerPrefs.SetInt("RandomBattlesOpened", value);
			PlayerPrefs.Save();
		}
	}

	public static int roundsPlayedWithFriends
	{
		get
		{
			return PlayerPrefs.GetInt("RoundsPlayedWithFriends",0);
		}
		set
		{
			PlayerPrefs.SetInt("RoundsPlayedWithFriends", value);
			PlayerPrefs.Save();
		}
	}

	public static int roundsWon
	{
		get
		{
			return PlayerPrefs.GetInt("RoundsWon",0);
		}
		set
		{
			PlayerPrefs.SetInt("RoundsWon", value);
			PlayerPrefs.Save();
		}
	}

	public static int invitedFriends
	{
		get
		{
			return PlayerPrefs.GetInt("InvitedFriends",0);
		}
		set
		{
			PlayerPrefs.SetInt("InvitedFriends", value);
			PlayerPrefs.Save();
		}
	}

	/// <summary>
	/// HasKey tells an unset key from a stored 0: a fresh install reads startRetryAmount, while a
	/// player who has spent down to 0 reads 0 and not the start amount again.
	/// </summary>
	public static int retries
	{
		get
		{
			if(PlayerPrefs.HasKey("Retries"))
			{
				return PlayerPrefs.GetInt("Retries");
			}
			else
			{
				return ZENVINIA.PurchaseManager.startRetryAmount;
			}
		}
		set
		{
			PlayerPrefs.SetInt("Retries", value);
			PlayerPrefs.Save();
		}
	}

	public static int promptChallengedCounter
	{
		get
		{
			return PlayerPrefs.GetInt("promptChallengedCounter", 0);
		}
		set
		{
			PlayerPrefs.SetInt("promptChallengedCounter", value);
			PlayerPrefs.Save();
		}
	}
	
	public static int promptChallengingCounter
	{
		get
		{
			return PlayerPrefs.GetInt("promptChallengingCounter", 0);
		}
		set
		{
			PlayerPrefs.SetInt("promptChallengingCounter", value);
			PlayerPrefs.Save();
		}
	}

	public static int promptChallengedFreeCounter
	{
		get
		{
			return PlayerPrefs.GetInt("promptChallengedFreeCounter", 0);
		}
		set
		{
			PlayerPrefs.SetInt("promptChallengedFreeCounter", value);
			PlayerPrefs.Save();
		}
	}

	public static int promptChallengingFreeCounter
	{
		get
		{
			return PlayerPrefs.GetInt("promptChallengingFreeCounter", 0);
		}
		set
		{
			PlayerPrefs.SetInt("promptChallengingFreeCounter", value);
			PlayerPrefs.Save();
		}
	}

	public static int FBPromptCounter
	{
		get
		{
			return PlayerPrefs.GetInt("FBPromptCounter", 0);
		}
		set
		{
			PlayerPrefs.SetInt("FBPromptCounter", value);
			PlayerPrefs.Save();
		}
	}

	/// <summary>
	/// Stored as 1 or 0 under the key "WasFBPromptPopupShow", which has no final n, and any nonzero
	/// stored value reads as true.
	/// </summary>
	public static bool wasFBPromptPopupShown
	{
		get
		{
			return (PlayerPrefs.GetInt("WasFBPromptPopupShow", 0) == 0) ? false : true;
		}
		set
		{
			PlayerPrefs.SetInt("WasFBPromptPopupShow", (value == true) ? 1 : 0);
			PlayerPrefs.Save();
		}
	}

	public static bool wasFBExclusiveGiftUnlocked
	{
		get
		{
			return (PlayerPrefs.GetInt("WasFBExclusiveGiftUnlocked", 0) == 0) ? false : true;
		}
		set
		{
			PlayerPrefs.SetInt("WasFBExclusiveGiftUnlocked", (value == true) ? 1 : 0);
			PlayerPrefs.Save();
		}
	}

	/// <summary>
	/// The property increment saves before the report, so the fourth call passes 4 to
	/// OnAchievement.
	/// </summary>
	public static void RandomBattlePlayed()
	{
		randomBattlesOpened++;
		ZENVINIAHandler.OnAchievement(ZENVINIAAchievementType.RandomBattlesOpened,randomBattlesOpened);
	}
	/// <summary>
	/// count is added unchecked, so 0 reports the unchanged total.
	/// </summary>
	public static void FriendsInvited(int count)
	{
		invitedFriends += count;
		ZENVINIAHandler.OnAchievement(ZENVINIAAchievementType.InvitedFriends,invitedFriends);
	}
	public static void RoundWithFriendPlayed()
	{
		roundsPlayedWithFriends++;
		ZENVINIAHandler.OnAchievement(ZENVINIAAchievementType.RoundsPlayedWithFriends,roundsPlayedWithFriends);
	}
	public static void RoundWon()
	{
		roundsWon++;
		ZENVINIAHandler.OnAchievement(ZENVINIAAchievementType.RoundsWon,roundsWon);
	}

	/// <summary>
	/// Reports a fixed 1 and stores no counter.
	/// </summary>
	public static void InvitedGamePlayed()
	{
		ZENVINIAHandler.OnAchievement(ZENVINIAAchievementType.PlayInvitedGame,1);
	}
}
