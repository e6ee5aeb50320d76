/*
 * Gives a character its data by looking up the selected player's info and passing it to every
 * child IDisp, then to the gameplay or UI controller; Start can do this automatically.
 */
using UnityEngine;

public class CharacterBase : MonoBehaviour
{
    public Animator Animation;

    public int AutoInit = -1;
    public int AutoInit_UI = -1;
    public PlayerController Controller;
    public CharacterControllerUI ControllerUI;
    public LineRenderer Line_UI;

    public void Init(int ind, bool isUI, bool isMPScore, int connectedPlayerIndex = -1)
    {
        // The lookup uses the shared selected player, not ind, which only goes to the controllers.
        CharacterInfo charInfo = GameManager.GetCharacterInfo(SharedManager.Instance.SelectedPlayer);

        if (charInfo != null)
        {
            foreach (IDisp disp in GetComponentsInChildren<IDisp>())
            {
                disp.Init(charInfo);
            }

            // If isUI is false but Controller is null, ControllerUI is initialised instead.
            if (!isUI && Controller != null)
            {
                Controller.Init(charInfo, ind, connectedPlayerIndex);
            }
            else if (ControllerUI != null)
            {
                ControllerUI.Init(charInfo, ind, isMPScore);
            }
        }
    }

    public void ReInit(int id, bool isUI)
    {
        Init(id, isUI, false);
    }

    // Use this for initialization
    void Start()
    {
        // AutoInit wins over AutoInit_UI; -1 turns each off.
        if (AutoInit != -1)
        {
            Init(AutoInit, false, false);
        }
        else if (AutoInit_UI != -1)
        {
            Init(AutoInit_UI, true, false);
        }

    }

    // Update is called once per frame
    void Update()
    {

    }
}
