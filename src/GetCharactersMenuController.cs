using System;
using UnityEngine;

/// <summary>
/// Characters screen: each character's lock state and price, and the selected one.
/// </summary>
public class GetCharactersMenuController : MonoBehaviour
{
    public static bool IsFromGameManager = false;

    const int charactersCount = 67;

    TextMesh[] entries;

    /// <summary>
    /// Builds one entry per character, once.
    /// </summary>
    public void Init()
    {
        if (entries == null)
        {
            entries = new TextMesh[charactersCount];
            for (int i = 0; i < charactersCount; i++)
            {
                GameObject entry = new GameObject("Character_" + i.ToString("D3"));
                entry.transform.parent = transform;
                entry.transform.localPosition = new Vector3((i % 4) * 2f - 3f, -(i / 4) * 2f, 0f);
                entries[i] = entry.AddComponent<TextMesh>();
            }
        }

        RefreshLockState();
    }

    public void Show()
    {
        gameObject.SetActive(true);
        RefreshLockState();
    }

    /// <summary>
    /// Writes each character's name with "selected", "unlocked" or its price.
    /// </summary>
    public void RefreshLockState()
    {
        if (entries == null)
        {
            return;
        }

        int selected = SharedManager.Instance.SelectedPlayer;
        for (int i = 0; i < charactersCount; i++)
        {
            string state;
            if (i == selected)
            {
                state = "selected";
            }
            else if (SharedManager.Instance.IsPlayerUnlocked(i))
            {
                state = "unlocked";
            }
            else
            {
                state = "locked " + MoreUtils.GetCurrencyString(SharedManager.Instance.GetCharacterPrice(i));
            }

            entries[i].text = SharedManager.Instance.GetCharacterName(i) + " - " + state;
        }
    }

    /// <summary>
    /// A tap on a character: select it if unlocked, buy and select it if affordable, else go to the
    /// diamond store.
    /// </summary>
    public void SelectCharacter(int id)
    {
        AudioManager.Instance.PlayButtonClick();

        if (!SharedManager.Instance.IsPlayerUnlocked(id))
        {
            int price = SharedManager.Instance.GetCharacterPrice(id);
            if (SharedManager.Instance.Diamonds < price)
            {
                SharedManager.Instance.MainScene.isFromNoDiamondsOnGetCharacter = true;
                SharedManager.Instance.MainScene.GetDiamonds();
                return;
            }

            SharedManager.Instance.Diamonds -= price;
            SharedManager.Instance.SetPlayerLockState(id, true);
        }

        SharedManager.Instance.SelectedPlayer = id;
        RefreshLockState();
    }
}
