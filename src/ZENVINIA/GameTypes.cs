/*
 * Game-level enums and constants for hosting, purchases, menus, windows, video variants and
 * transitions, plus network message delegates and a serializable avatar record.
 */
using UnityEngine.Networking.NetworkSystem;

public enum HostGameStep {
	HostGameStep_WaitingForAnyPlayer,
	HostGameStep_WaitingForPlayersUpTo3,
	HostGameStep_WaitingForPlayersUpTo8,
	HostGameStep_FullOfPlayers
}

public enum IAPType {
	SmallDiamondPack,
	MediumDiamondPack,
	BigDiamondPack,
	MegaDiamondPack,
	SmallRetryPack,
	MediumRetryPack,
	BigRetryPack,
	EasyMode,
	UnlockAll,
	ZENVINIASmallRetryPack,
	ZENVINIAMediumRetryPack,
	ZENVINIABigRetryPack
}

public enum MenuDirection {
	UP,
	DOWN,
	LEFT,
	RIGHT
}

public enum MenuType {
	MAIN,
	DIAMONDS,
	SETTINGS,
	LANGUAGE,
	CHARACTERS
}

public enum WindowType {
	/// <summary>
	/// NONE is -1, so default(WindowType) is MAIN_MENU (0), not NONE.
	/// </summary>
	NONE = -1,
	MAIN_MENU = 0,
	HOST_A_GAME = 1,
	GAME_OVER_MENU = 2,
	GET_CHARACTERS = 3,
	END_SCREEN = 4,
	GET_DIAMONDS = 5,
	LANGUAGE_SELECTION = 6,
	SETTINGS_MENU = 7
}

public enum VIDEO_VARIANTS {
	NONE,
	GAME,
	MENU
}

public enum SGEDailyBonusPlacement {
	AppLaunchOrBackground,
	GameOver
}

public enum TransitionType {
	Skip,
	Wait,
	BlackIn,
	BlackOut,
	WhiteIn,
	WhiteOut,
	CurtainIn,
	CurtainOut,
	LeftRightCurtainIn,
	LeftRightCurtainOut,
	/// <summary>
	/// Count is 10, the number of members declared before it.
	/// </summary>
	Count
}

/// <summary>
/// Discovery and connection use two fixed ports, one apart.
/// </summary>
public static class NetworkConfiguration {
	public const int discoveryPort = 2345;
	public const int connectionPort = 2346;
}

public delegate void IntegerMessageEvent(IntegerMessage message);
public delegate void StringMessageEvent(StringMessage message);
public delegate void TimeChangedEventHandler(string timeToShow);
public delegate void StopAnimMasterCoroutine(int ID);

namespace ZENVINIA {
	/// <summary>
	/// Marked serializable so Unity can serialize the struct's three public string fields.
	/// </summary>
	[System.Serializable]
	public struct avatar {
		public string id;
		public string name;
		public string inappId;
	}
}
