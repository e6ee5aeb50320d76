using System;
using UnityEngine;

public enum Achievement_Type
{
    GC_ACHI_TowerDash_Beginning,
    GC_ACHI_TowerDash_Elite,
    GC_ACHI_TowerDash_Master,
    GC_ACHI_TowerDash_Imperishable,
    GC_ACHI_TowerDash_Hunter,
    GC_ACHI_DiamondsCollected
}

/// <summary>
/// Counts achievement progress and reports it to the game services.
/// </summary>
public class AchievementsManager : MonoBehaviour
{
    public static AchievementsManager Instance { get; private set; }

    /// <summary>
    /// Steps each achievement needs, in the enum's order: multiplayer games for the first four,
    /// characters for the hunter (reported as a percent), diamonds for the last.
    /// </summary>
    static readonly int[] goals = new int[] { 1, 10, 50, 100, 67, 1000 };

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Adds steps, kept in the save, and reports the percent of the goal reached until it is complete.
    /// </summary>
    public void IncreaseProgress(Achievement_Type type, int amount)
    {
        string key = "achievement_steps_" + type.ToString();
        int before = SaveLoadManager.Instance.GetInt(key, false, 0);
        int goal = goals[(int)type];
        if (before >= goal)
        {
            return;
        }

        int steps = Math.Min(before + amount, goal);
        SaveLoadManager.Instance.SetInt(key, steps, false);
        ReportProgress(type, steps * 100f / goal);
    }

    public void ReportProgress(Achievement_Type type, float percent)
    {
        PluginManager.ReportAchievement(type.ToString(), percent);
    }

    /// <summary>
    /// One more diamond collected.
    /// </summary>
    public void HandleIncreaseDiamonds()
    {
        IncreaseProgress(Achievement_Type.GC_ACHI_DiamondsCollected, 1);
    }
}
