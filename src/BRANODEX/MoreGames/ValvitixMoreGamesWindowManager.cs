using System;
using System.Collections.Generic;
using UnityEngine;

namespace BRANODEX.MoreGames
{
    /// <summary>
    /// The more-games window: learns which entries' icons loaded.
    /// </summary>
    public class ValvitixMoreGamesWindowManager : MonoBehaviour
    {
        public static ValvitixMoreGamesWindowManager Instance { get; private set; }

        void Awake()
        {
            Instance = this;
        }

        /// <summary>
        /// The entries whose icon loaded, in the order they loaded.
        /// </summary>
        public List<AppIcon> LoadedIcons = new List<AppIcon>();

        /// <summary>
        /// The entries that failed (no icon, or the app became installed); a failed entry no longer counts as loaded.
        /// </summary>
        public List<AppIcon> FailedIcons = new List<AppIcon>();

        public void AppIconLoaded(AppIcon icon)
        {
            LoadedIcons.Add(icon);
        }

        public void AppIconFailed(AppIcon icon)
        {
            LoadedIcons.Remove(icon);
            FailedIcons.Add(icon);
        }
    }
}
