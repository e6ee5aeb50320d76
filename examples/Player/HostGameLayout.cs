// The host-a-game menu as the engine would load it: the controller on its container, the label that
// shows how far the waiting for players has come, and the start button.
using UnityEngine;

public static class HostGameLayout
{
    public static HostGameMenuController Build(GameObject container)
    {
        HostGameMenuController host = container.AddComponent<HostGameMenuController>();

        GameObject step = new GameObject("HostGameStep");
        step.transform.parent = container.transform;
        step.transform.localPosition = new Vector3(0f, 3f, 0f);
        host.StepLabel = step.AddComponent<TextMesh>();

        GameObject start = new GameObject("HostGame_Start");
        start.transform.parent = container.transform;
        start.transform.localPosition = new Vector3(0f, -3f, 0f);
        start.AddComponent<TextMesh>().text = "START";
        start.AddComponent<BoxCollider2D>().size = new Vector2(2f, 1f);
        MenuNavButton nav = start.AddComponent<MenuNavButton>();
        nav.Target = container;
        nav.Handler = "StartGame";
        start.SetActive(false);
        host.StartButton = start;

        return host;
    }
}
