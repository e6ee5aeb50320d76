// Stand-in for the plugin's daily bonus service: no bonus calendar runs here; each start of the
// bonus is printed with its placement.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class SGEDailyBonus
{
    public static void InitDailyBonus(Enum placement, List<int> characters, List<int> day3Characters, List<int> day7Characters)
    {
        Debug.Log("[SGEDailyBonus] daily bonus started at " + placement);
    }
}
