using System;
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

        public void AppIconLoaded(AppIcon icon)
        {
            throw new NotImplementedException();
        }

        public void AppIconFailed(AppIcon icon)
        {
            throw new NotImplementedException();
        }
    }
}
