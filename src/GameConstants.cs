using System.Collections.Generic;

/// <summary>
/// Fixed game values: character names and prices, diamond packs, daily bonus character ranges and
/// store product keys.
/// </summary>
public static class GameConstants
{
    /// <summary>
    /// Names shown on the characters screen; an id past the end is shown as "nameless".
    /// </summary>
    public static string[] CharactersNames = new string[0];

    /// <summary>
    /// Default price of each of the 67 characters (ids 0..66), used when CHARACTERS_PRICES is empty.
    /// The first character and the three last ones (64..66) are free.
    /// </summary>
    public static int[] CharactersPrice = new int[]
    {
        0,
        250, 250, 250, 250, 250, 250, 250, 250, 250, 250,
        250, 250, 250, 250, 250, 250, 250, 250, 250, 250,
        500, 500, 500, 500, 500, 500, 500, 500, 500, 500,
        500, 500, 500, 500, 500, 500, 500, 500, 500, 500,
        1000, 1000, 1000, 1000, 1000, 1000, 1000, 1000, 1000, 1000,
        1000, 1000, 1000, 1000, 1000, 1000, 1000, 1000, 1000, 1000,
        1000, 1000, 1000,
        0, 0, 0
    };

    /// <summary>
    /// Default diamonds of the small, medium, big and mega packs, used when DIAMONDS_IAP_VALUES is empty.
    /// </summary>
    public static int[] DiamondsFromiAP = new int[] { 500, 1500, 4000, 10000 };

    /// <summary>
    /// Character ids the daily bonus may give on day 3 and on day 7.
    /// </summary>
    public const int Day3MinInt = 21;
    public const int Day3MaxInt = 40;
    public const int Day7MinInt = 41;
    public const int Day7MaxInt = 63;

    public static Dictionary<IAPType, string> IAPMap = new Dictionary<IAPType, string>
    {
        {IAPType.SmallDiamondPack, "small_diamond_pack"},
        {IAPType.MediumDiamondPack, "medium_diamond_pack"},
        {IAPType.BigDiamondPack, "big_diamond_pack"},
        {IAPType.MegaDiamondPack, "mega_diamond_pack"},
        {IAPType.SmallRetryPack, "small_retry_pack"},
        {IAPType.MediumRetryPack, "medium_retry_pack"},
        {IAPType.BigRetryPack, "big_retry_pack"},
        {IAPType.EasyMode, "easy_mode"},
        {IAPType.UnlockAll, "unlock_all"},
        {IAPType.ZENVINIASmallRetryPack, "multiplayer_small_retry_pack"},
        {IAPType.ZENVINIAMediumRetryPack, "multiplayer_medium_retry_pack"},
        {IAPType.ZENVINIABigRetryPack, "multiplayer_big_retry_pack"}
    };
}
