// Stand-in for the plugin manager's own API types (the native bridge to ads, store, game services,
// remote config and sharing): its callback delegates, banner positions and interactive icon kinds.
public delegate void AdAction();
public delegate void AdActionInt(int value);
public delegate void AdActionString(string value);
public delegate void AdActionStrings(string[] values);
public delegate void AdActionDoubleString(string value1, string value2);
public delegate void AdActionTripleString(string value1, string value2, string value3);
public delegate void AdAction<T>(T t);
public delegate void AdAction<T, K>(T t, K k);

public enum BannerPosition
{
    bottom_center
}

public enum SGEInteractiveIconType
{
    MoreGames,
    DailyBonus
}
