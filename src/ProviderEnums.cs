/// <summary>
/// Enumerations for ad-network, purchase and engagement settings: positions, sizes, error codes,
/// log levels, orientation, gender and purchase states. Most number from zero. The ad-size enum
/// uses explicit values 10, 11, 12 and 15. The gender enum sets None to -1, so its default value is
/// Male.
/// </summary>
public enum IAPEngagementType {
	NONE,
	OVERLAY,
	END_CARD,
	AUTOMATIC
}

public enum IMErrorCode {
	INVALID_REQUEST,
	INTERNAL_ERROR,
	NO_FILL,
	DO_MONETIZE,
	DO_NOTHING,
	NETWORK_ERROR
}

public enum IMItemType {
	CONSUMABLE,
	DURABLE,
	PERSONALIZATION
}

public enum IMLTVPPingType {
	IMPRESSION,
	CLICK,
	GOAL_SUCCESS,
	GOAL_FAILURE
}

public enum InMobiAdPosition {
	TopLeft,
	TopCenter,
	TopRight,
	Centered,
	BottomLeft,
	BottomCenter,
	BottomRight
}

public enum InMobiAdSize {
	Unit_300x250 = 10,
	Unit_728x90 = 11,
	Unit_468x60 = 12,
	Unit_320x50 = 15
}

public enum InMobiLogLevel {
	None,
	Debug,
	Verbose
}

public enum MdotMAdLocation {
	TopLeft,
	TopCenter,
	TopRight,
	Centered,
	BottomLeft,
	BottomCenter,
	BottomRight
}

public enum MdotMBanner {
	Size_300x50,
	Size_320x50,
	Size_300x250,
	Size_320x480,
	Size_480x320,
	Size_468x60,
	Size_728x90
}

public enum VungleAdOrientation {
	AutoRotate,
	MatchVideo
}

public enum VungleGender {
	None = -1,
	Male = 0,
	Female = 1
}

public enum GooglePurchaseState {
	PURCHASED,
	CANCELED,
	REFUNDED
}
