// The host-a-game menu as the engine would load it: the controller on its container, the label that
// shows how far the waiting for players has come, and the start button.
using UnityEngine;
using static Layout;

public static class HostGameLayout
{
    public static HostGameMenuController Build(GameObject container)
    {
        HostGameMenuController host = container.AddComponent<HostGameMenuController>();

        host.StepLabel = Text("HostGameStep", container, "", 0f, 3f);

        GameObject start = Text("HostGame_Start", container, "START", 0f, -3f).gameObject;
        start.AddComponent<BoxCollider2D>().size = new Vector2(2f, 1f);
        MenuNavButton nav = start.AddComponent<MenuNavButton>();
        nav.Target = container;
        nav.Handler = "StartGame";
        start.SetActive(false);
        host.StartButton = start;

        return host;
    }
}
