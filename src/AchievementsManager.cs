using System;
using UnityEngine;

public enum Achievement_Type
{
    GC_ACHI_TowerDash_Beginning,
    GC_ACHI_TowerDash_Elite,
    GC_ACHI_TowerDash_Master,
    GC_ACHI_TowerDash_Imperishable,
    GC_ACHI_TowerDash_Hunter,
    GC_ACHI_TowerDash_Collector
}

/// <summary>
/// Counts achievement progress and reports it to the game services.
/// </summary>
public class AchievementsManager : MonoBehaviour
{
    public static AchievementsManager Instance { get; private set; }

    void Awake()
    {
        Instance = this;
    }

    public void IncreaseProgress(Achievement_Type type, int amount)
    {
        throw new NotImplementedException();
    }

    public void ReportProgress(Achievement_Type type, float percent)
    {
        throw new NotImplementedException();
    }

    public void HandleIncreaseDiamonds()
    {
        throw new NotImplementedException();
    }
}
