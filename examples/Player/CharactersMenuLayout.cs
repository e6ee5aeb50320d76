// The characters screen of MainScene as the engine would load it.
using UnityEngine;

public static class CharactersMenuLayout
{
    /// <summary>
    /// Builds the characters screen inside the container (the popup MainSceneController shows as
    /// GetCharactersContainer) and returns its controller (MainSceneController.CharactersMenu).
    /// </summary>
    public static GetCharactersMenuController Build(GameObject container)
    {
        if (container.GetComponent<PopupController>() == null)
        {
            container.AddComponent<PopupController>();
        }

        return Layout.Obj("CharactersMenu", container).AddComponent<GetCharactersMenuController>();
    }
}
