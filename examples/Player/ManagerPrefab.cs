// The immortal manager prefab as the engine would hold it: one object with the game's managers
// (save, shared state, sound, scenes, back key, achievements, store) that ImmortalManagerHelper
// instantiates once and that lives across scene loads.
using UnityEngine;
using static Layout;

public static class ManagerPrefab
{
    static GameObject prefab;

    public static GameObject Prefab
    {
        get
        {
            if (prefab == null)
            {
                prefab = Build();
            }

            return prefab;
        }
    }

    static GameObject Build()
    {
        GameObject root = EngineHost.CreatePrefab("ImmortalManager");

        // Children first, then components (a prefab's parts must belong to it before they get any).
        GameObject loading = Obj("LoadingIndicator", root, 0f, 0f, false);
        GameObject inControls = Obj("InControls", root);

        // The save first: the other managers read it when they wake.
        root.AddComponent<SaveLoadManager>();

        SharedManager shared = root.AddComponent<SharedManager>();
        shared.CharacterBasePrefab = CharacterPrefabs.Player;
        shared.CharacterBaseUIPrefab = CharacterPrefabs.UI;
        shared.LoadingIndicator = loading;
        shared.InControls = inControls;

        root.AddComponent<AudioManager>();
        root.AddComponent<ScenesManager>();
        root.AddComponent<BackButtonManager>();
        root.AddComponent<AchievementsManager>();
        root.AddComponent<IAPManager>();

        return root;
    }
}
