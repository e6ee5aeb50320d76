/*
 * Shared delegate, enum and struct declarations used across the plugin code: callback shapes, ad
 * and provider categories, device and platform identifiers, and small records for resources,
 * pushes and Facebook info. Enum members without explicit values number from zero in declaration
 * order, so reordering them changes their integer values.
 */
using System.Collections.Generic;

public delegate void PMAction();
public delegate void PMActionInt(int value);
public delegate void PMActionString(string value);
public delegate void PMActionStrings(string[] value);
public delegate void PMAction<T>(T t);
public delegate void PMAction<T, K>(T t, K k);

/// <summary>
/// Their signatures match PMAction&lt;T&gt; and PMAction&lt;T, K&gt;, but delegate types are
/// distinct. A PMAction&lt;T&gt; value cannot be assigned to a PMNAction&lt;T&gt; without wrapping
/// it.
/// </summary>
public delegate void PMNAction<T>(T t);
public delegate void PMNAction<T, K>(T t, K k);

public delegate void XmlLoadDelegate(Dictionary<string, PMXmlValue> xmlParams);
public delegate void XmlLoadFailDelegate(string xmlPath);

public delegate void PushNotifications(string value);
public delegate void PushNotificationsDouble(string value1, string value2);
public delegate void PushNotificationsParams(string value, string additionalData, string type);

/// <summary>
/// Takes PMResourceType, a different enum from the PMNResourceType held in PMDownloadedResource.
/// </summary>
public delegate void ResourceLoaded(PMResourceType type, string tag);

public enum PMActivityType {
	init_provider,
	show_interstital,
	show_banner,
	show_video,
	cache_interstital,
	cache_banner,
	cache_video
}

public enum PMAdType {
	interstital,
	banner,
	interactive_icon,
	video
}

public enum PMAndroidDeviceType {
	Unknown
}

/// <summary>
/// Each value is a distinct power of two from 2 to 2048, with 1 unused. The enum has no [Flags]
/// attribute.
/// </summary>
public enum PMCalendarUnit {
	Era = 2,
	Year = 4,
	Month = 8,
	Day = 16,
	Hour = 32,
	Minute = 64,
	Second = 128,
	Week = 256,
	Weekday = 512,
	WeekdayOrdinal = 1024,
	Quarter = 2048
}

public enum PMCrossPromoCreativeType {
	fullscreen = 1,
	rect = 2,
	banner = 3
}

/// <summary>
/// once_per_specified_time is -1 and the others run 1 to 3, so 0, the enum's default value, names
/// no member.
/// </summary>
public enum PMCrossPromoFrequention {
	once_per_specified_time = -1,
	everytime = 1,
	once_per_hour = 2,
	once_per_day = 3
}

public enum PMDeviceType {
	Unknown,
	iPhone1G,
	iPhone3G,
	iPhone3GS,
	iPhone4,
	iPhone4S,
	iPhone5,
	iPhone5C,
	iPhone5S,
	iPhone6,
	iPhone6Plus,
	iPhone6S,
	iPhone6SPlus,
	iPhoneSE,
	iPodTouch1,
	iPodTouch2,
	iPodTouch3,
	iPodTouch4,
	iPodTouch5,
	iPodTouch6,
	iPad1,
	iPad2,
	iPad3,
	iPad4,
	iPadAir,
	iPadAir2,
	iPadMini,
	iPadMiniRetina,
	iPadMiniRetina2,
	iPadMiniRetina3,
	iPadPro,
	appleTV4
}

public struct PMDownloadedResource {
	public PMNResourceType type;
	public string tag;
	public string url;
	/// <summary>
	/// As a struct this is a value type: changing tryCount on a copy read from a collection leaves
	/// the stored element unchanged.
	/// </summary>
	public int tryCount;
}

public enum PMFBSite {
	valtaro
}

public struct PMFacebookInfo {
	public string id;
	public string name;
}

public enum PMFunctionality {
	banners,
	interestitials,
	videos,
	more_games,
	offer_walls,
	interactive_icons,
	game_center
}

public enum PMGameState {
	gameplay,
	main_menu,
	store
}

public enum PMNResourcePlace {
	unity_resource,
	normal_file,
	url
}

public enum PMNResourceType {
	texture,
	text_asset,
	mesh
}

public enum PMPlatform {
	ios,
	editor,
	wp8,
	android,
	amazon
}

/// <summary>
/// Values rise from 1 to 4. default(PMProviderPriority) is 0, which is not a named member.
/// </summary>
public enum PMProviderPriority {
	on_start = 1,
	on_idle = 2,
	on_demand = 3,
	never = 4
}

public enum PMProviderType {
	utility = 1,
	ad = 2,
	mix = 3
}

public struct PMPush {
	public string text;
	public string additionalData;
	public string when;
	public bool isZENVINIA;
}

public enum PMResourceType {
	bubbles,
	resources
}

public enum PMVideoAvailability {
	instant,
	after_cache,
	impossible_to_verify
}

public enum PMXmlValueType {
	standard,
	aidem_prompt,
	sequence,
	more_games,
	other
}

public enum PlistValueType {
	dict_value,
	array_vaule,
	number_value,
	boolean_vaule,
	string_vaule,
	date_value,
	data_value
}

public enum XMLFile {
	iospluginmanager
}

public enum IOSDeviceType {
	iphone5,
	iphone4,
	iphone3,
	ipad,
	ipad3
}

public enum LeaderboardScope {
	GlobalAllTime,
	GlobalWeek,
	GlobalDay,
	FriendsAllTime
}

public enum LeaderboardTimeScope {
	all,
	today,
	week
}
