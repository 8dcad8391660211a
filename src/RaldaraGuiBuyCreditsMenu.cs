/*
 * Shows a panel for buying credits in three fixed bundles, but only once the purchaser engine
 * reports it is initialized; calling ShowMenu while the panel is active hides it instead. Opening
 * fills the caption and price labels from the current language and the purchaser engine, shows the
 * buy buttons and sends an analytics event. A buy click hides the three buy buttons and shows the
 * loading text until ShowAllProductsButtons or a later ShowMenu shows them again. The free button
 * asks the game manager for a rewarded ad, and hiding resumes the continue menu through its
 * no-money menu.
 */
using UnityEngine;
/// <summary>
/// RaldaraGuiBuyCreditsMenu
/// </summary>
public class RaldaraGuiBuyCreditsMenu : MonoBehaviour
{
    #region Pubilc Members

    [SerializeField] public UIPanel thisMenuPanel;

    [Header("Buttons:")]
    [SerializeField] public SpriteText buttonBuy01SpriteText;
    [SerializeField] public SpriteText buttonBuy02SpriteText;
    [SerializeField] public SpriteText buttonBuy03SpriteText;
    [SerializeField] public SpriteText buttonGetForFree01SpriteText;
    [SerializeField] public SpriteText backButtonSpriteText;

    [Header("Captions:")]
    [SerializeField] public SpriteText captionMenuTitleSpriteText;

    [SerializeField] public SpriteText loadingSpriteText;

    #endregion Public Members

    #region Public Methods

    public void ShowMenu()
    {
        // With no initialized purchaser the call does nothing at all, so the panel keeps its
        // current state and the loading text is not touched.
        if (!RaldaraGameManager.refToGameManager.purchaserEngine.IsInitialized())
        {
            return;
        }

        // ShowMenu works as a toggle: an inactive panel opens, an active one goes through
        // HideMenu.
        if (!thisMenuPanel.gameObject.activeInHierarchy)
        {
            thisMenuPanel.BringIn();
            thisMenuPanel.gameObject.SetActive(true);
            //
            SetLanguageTexts();
            ChangeAllProductsButtonsVisibility(true);
            //
            RaldaraGameManager.refToGameManager.analyticsEngine.EventShowMoneyMenu();
        }
        else
        {
            HideMenu();
        }
        //
        loadingSpriteText.gameObject.SetActive(false);
    }
    //
    public void HideMenu()
    {
        RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx("keyButton");
        //
        thisMenuPanel.Dismiss();
        thisMenuPanel.gameObject.SetActive(false);
        // Closing always hands control back to the continue menu's no-money menu, whatever opened
        // this panel.
        RaldaraGameManager.refToGameManager.guiContinueMenu.guiNoMoneyMenu.ResumeContinueMenu();
    }
    //
    private void SetLanguageTexts()
    {
        // Each localized table is indexed by the current language, so the texts follow a language
        // change the next time the menu opens.
        captionMenuTitleSpriteText.Text = RaldaraLanguageEngine.lgBuyMoreCreditsMenuCaption[RaldaraLanguageEngine.currentLanguage];
        buttonGetForFree01SpriteText.Text = RaldaraLanguageEngine.lgBuyMoreCreditsFreeCreditsButtonCaption[RaldaraLanguageEngine.currentLanguage];
        backButtonSpriteText.Text = RaldaraLanguageEngine.lgBuyMoreCreditsBackButtonCaption[RaldaraLanguageEngine.currentLanguage];
        //
        buttonBuy01SpriteText.Text = "#1000 " + RaldaraLanguageEngine.lgBuyMoreCreditsMenuCredits[RaldaraLanguageEngine.currentLanguage] +
            " - " + RaldaraGameManager.refToGameManager.purchaserEngine.GetProduct01RaldaraPriceString();
        // Each buy label is the bundle amount, the localized word for credits and the store price
        // string, e.g. "#3000 " + word + " - " + price.
        buttonBuy02SpriteText.Text = "#3000 " + RaldaraLanguageEngine.lgBuyMoreCreditsMenuCredits[RaldaraLanguageEngine.currentLanguage] +
            " - " + RaldaraGameManager.refToGameManager.purchaserEngine.GetProduct02RaldaraPriceString();
        buttonBuy03SpriteText.Text = "#5000 " + RaldaraLanguageEngine.lgBuyMoreCreditsMenuCredits[RaldaraLanguageEngine.currentLanguage] +
            " - " + RaldaraGameManager.refToGameManager.purchaserEngine.GetProduct03RaldaraPriceString();
    }
    //
    private void ChangeAllProductsButtonsVisibility(bool tmpVisible)
    {
        // Only the three buy buttons switch; the free and back buttons stay as they are, and the
        // loading text always takes the opposite state.
        buttonBuy01SpriteText.gameObject.SetActive(tmpVisible);
        buttonBuy02SpriteText.gameObject.SetActive(tmpVisible);
        buttonBuy03SpriteText.gameObject.SetActive(tmpVisible);
        //
        loadingSpriteText.gameObject.SetActive(!tmpVisible);
    }
    //
    public void OnBuyProduct01Click()
    {
        RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx("keyButton");
        // The buy buttons stay hidden, with the loading text showing, until ShowAllProductsButtons
        // is called.
        ChangeAllProductsButtonsVisibility(false);
        RaldaraGameManager.refToGameManager.purchaserEngine.BuyProduct01();
    }
    //
    public void OnBuyProduct02Click()
    {
        RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx("keyButton");
        ChangeAllProductsButtonsVisibility(false);
        RaldaraGameManager.refToGameManager.purchaserEngine.BuyProduct02();
    }
    //
    public void OnBuyProduct03Click()
    {
        RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx("keyButton");
        ChangeAllProductsButtonsVisibility(false);
        RaldaraGameManager.refToGameManager.purchaserEngine.BuyProduct03();
    }
    //
    public void OnFreeMoneyButtonClick()
    {
        RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx("keyButton");
        // The buy buttons stay visible here, because this path does not hide them.
        RaldaraGameManager.refToGameManager.RaldaraShowRewardedAdForFreeMoney();
    }
    //
    public void ShowAllProductsButtons()
    {
        // Public way to undo the hiding done by a buy click.
        ChangeAllProductsButtonsVisibility(true);
    }
    #endregion Public Methods
}
