/*
 * Runs the popup where players buy diamond packs. Start switches to the client layout and hooks
 * popup hiding to hide the diamond icons and play a click. Show fills the price labels from the
 * store, hides the unlock-all offer once it is owned, spreads the side buttons apart when a video
 * reward can be offered, and writes each pack's diamond amount. Each purchase button plays a click
 * and asks IAPManager to buy its pack. When the app resumes, the unlock-all state is checked
 * again.
 */
using UnityEngine;

public class GetDiamondsMenuController : MonoBehaviour
{
    public GameObject AppleTVContent;
    public GameObject ClientContent;

    public TextMesh[] DiamondsLabels_TV;
    public TextMesh[] DiamondsLabels_Basic;

    public TextMesh[] DiamondsRealPrice_TV;
    public TextMesh[] DiamondsRealPrice_Basic;

    public GameObject LeftBtnContent;
    public GameObject RightBtnContent;

    /// <summary>
    /// Horizontal offsets for the side buttons: 2.59 when a video reward is offered, 1.15 when it
    /// is not. The left button uses the negative value.
    /// </summary>
    const float videoAvailableX = 2.59f;
    const float videoNoAvailableX = 1.15f;

    public GameObject UnlockAllContent;
    /// <summary>
    /// Only ever set to true, so once the unlock-all purchase is seen, the offer stays hidden for
    /// this component's lifetime.
    /// </summary>
    bool isUnlockedAll = false;

    void Start()
    {
        AppleTVContent.SetActive(false);
        ClientContent.SetActive(true);

        GetComponent<PopupController>().SubscribeToOnHide(() => 
        { 
            SharedManager.Instance.HideInteractiveIcons_GETDIAMONDS();
            AudioManager.Instance.PlayButtonClick();
        });
    }

    public void InitPositions()
    {
        //INIT UI
        int bonus = SharedManager.Video_Reward;
        // A positive reward alone is not enough, because an ad must also be available. For
        // example, a reward of 0 keeps the narrow 1.15 layout even when an ad could play.
        bool visible = bonus > 0;

        var category = VIDEO_VARIANTS.MENU;

        // The scene name picks the ad category, which is passed on as its enum name string.
        if (Application.loadedLevelName == "GameScene")
        {
            category = VIDEO_VARIANTS.GAME;
        }

         if (!PluginManager.IsAnyVideoAdAvaileable(category.ToString()))
        {
            visible = false;
        }

        // Only x is changed, while y and z keep their current values.
        LeftBtnContent.transform.localPosition = new Vector3(visible ? -videoAvailableX : -videoNoAvailableX, LeftBtnContent.transform.localPosition.y, LeftBtnContent.transform.localPosition.z);
        RightBtnContent.transform.localPosition = new Vector3(visible ? videoAvailableX : videoNoAvailableX, RightBtnContent.transform.localPosition.y, RightBtnContent.transform.localPosition.z);
    }

    public void Show()
    {
        TextMesh[] DiamondsRealPrice = null;

        // Only the basic label set is filled here, so the TV arrays are left untouched.
        DiamondsRealPrice = DiamondsRealPrice_Basic;
        
        string real1 = PluginManager.GetInappFormattedPrice(GameConstants.IAPMap[IAPType.SmallDiamondPack]);
        string real2 = PluginManager.GetInappFormattedPrice(GameConstants.IAPMap[IAPType.MediumDiamondPack]);
        string real3 = PluginManager.GetInappFormattedPrice(GameConstants.IAPMap[IAPType.BigDiamondPack]);
		string real4 = PluginManager.GetInappFormattedPrice(GameConstants.IAPMap[IAPType.MegaDiamondPack]);

        // A price is written only if the formatted string is longer than one character. Otherwise
        // the label keeps its existing text.
        if (real1.Length > 1) DiamondsRealPrice[0].text = real1;
        if (real2.Length > 1) DiamondsRealPrice[1].text = real2;
        if (real3.Length > 1) DiamondsRealPrice[2].text = real3;
		if (real4.Length > 1) DiamondsRealPrice[3].text = real4;

        updateUnlockAllContent();
        InitPositions();
        updateDiamondsValues();
    }

    void updateDiamondsValues()
    {
        for (int i = 0; i < DiamondsLabels_Basic.Length; i++)
        {
            // Label index i is used as the pack index, so the label order must match the order
            // GetDiamondsAmountFromiAP expects.
            DiamondsLabels_Basic[i].text =  string.Format("{0}", MoreUtils.GetCurrencyString(SharedManager.Instance.GetDiamondsAmountFromiAP(i)));
        }
    }

    void updateUnlockAllContent()
    {
        if (PluginManager.IsInappBought(GameConstants.IAPMap[IAPType.UnlockAll]))
        {
            isUnlockedAll = true;
        }

        UnlockAllContent.SetActive(!isUnlockedAll);
    }

    void Update()
    {
    }

    void OnApplicationPause(bool pause)
    {
        // Rechecked on resume, so a purchase state that changed while the app was paused hides the
        // offer.
        if (!pause)
        {
            updateUnlockAllContent();
        }
    }

    public void iApClick_01()
    {
        AudioManager.Instance.PlayButtonClick();

        IAPManager.Instance.BuyIAP(GameConstants.IAPMap[IAPType.SmallDiamondPack],true, null);
    }

    public void iApClick_02()
    {
        AudioManager.Instance.PlayButtonClick();

	    IAPManager.Instance.BuyIAP(GameConstants.IAPMap[IAPType.MediumDiamondPack],true, null);
    }

    public void iApClick_03()
    {
        AudioManager.Instance.PlayButtonClick();

	    IAPManager.Instance.BuyIAP(GameConstants.IAPMap[IAPType.BigDiamondPack],true, null);
    }

	public void iApClick_04() {
		AudioManager.Instance.PlayButtonClick ();
		IAPManager.Instance.BuyIAP (GameConstants.IAPMap[IAPType.MegaDiamondPack],true, null);
	}

    public void UnlockAll()
    {
        // The result callback is empty, so the outcome is ignored here.
        SharedManager.Instance.UnlockAllCharacters((result) => { });
    }

}
