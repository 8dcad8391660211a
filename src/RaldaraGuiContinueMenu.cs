/*
 * Runs a continue prompt with a countdown that ticks once a second and cancels the prompt when it
 * passes zero. The three buttons pay credits, watch a rewarded ad or decline, and each one stops
 * the countdown first. continueCounter is shared by InitContinueMenu, StepContinueCounter and
 * ResumeContinueCounter. Unity Invoke timers called by method name drive the countdown, so each
 * CancelInvoke decides which pending steps still run. When the continue text fades in, the title
 * screen's upper texts replace the gameplay ones. HideContinue swaps them back and deactivates the
 * object one second after dismissing its panels.
 */
using UnityEngine;

/// <summary>
/// RaldaraGuiContinueMenu
/// </summary>
public class RaldaraGuiContinueMenu : MonoBehaviour
{
    #region Public Members

    [SerializeField] public UIPanel menuPanel;
    [SerializeField] public UIPanel continueTextPanel;
    [SerializeField] public SpriteText continueCounterSpriteText;

    [Header("Buttons:")]
    [SerializeField] public GameObject continueButton01GameObject;
    [SerializeField] public GameObject continueButton02GameObject;
    [SerializeField] public GameObject continueButton03GameObject;

    [Header("Sprite Texts:")]
    [SerializeField] public SpriteText continueMenuCaption01SpriteText;
    [SerializeField] public SpriteText continueMenuCaption02SpriteText;
    [SerializeField] public SpriteText buttonPaySpriteText;
    [SerializeField] public SpriteText buttonNoSpriteText;
    //
    [SerializeField] public SpriteText currentScoreSpriteText;

    [Header("Score Panel:")]
    [SerializeField] public UIPanel scorePanel;

    [Header("No Money Menu:")]
    public RaldaraGuiNoMoneyMenu guiNoMoneyMenu;

    #endregion Public Members


    #region Private Members

    /// <summary>
    /// Value that the next tick shows; it drops to -1 after the tick that shows 0.
    /// </summary>
    private int continueCounter;

    #endregion Private Members


    #region Public Methods


    //
    public void InitContinueMenu(int newContinueCounterStartValue)
    {
        // CancelInvoke with no name drops every pending call on this behaviour, including a
        // leftover fade, countdown or RemoveMenu from a previous prompt.
        CancelInvoke();
        //
        continueCounter = newContinueCounterStartValue;
        continueTextPanel.gameObject.SetActive(false);
        Invoke("FadeContinuePanel", 1.5f);
        // The text fades in at 1.5 s and the first tick comes at 2 s; starting at 5, ticks at 2 to
        // 7 s show 5 down to 0, and the 7 s tick ends the prompt.
        InvokeRepeating("StepContinueCounter", 2f, 1f);
        ShowContinueMenuButtons();
    }
    //
    void FadeContinuePanel()
    {
        continueTextPanel.gameObject.SetActive(true);
        continueTextPanel.BringIn();
        RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx("keyVoiceContinue");
        ChangeVisOfUpperTextsForContinueMenu(true);
    }
    //
    void StepContinueCounter()
    {
        // Ticks above zero play the count sound; the tick that shows 0 plays the end sound
        // instead.
        if (continueCounter > 0)
        {
            RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx("keyContinueCount");
        }

        if (continueCounter <= 0)
        {
            RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx("keyContinueCountEnd");
        }
        continueCounterSpriteText.Text = continueCounter.ToString();
        continueCounter--;
        // The counter is decremented after the text is set, so 0 stays on screen while the prompt
        // is cancelled.
        if (continueCounter < 0)
        {
            StopContinueCounter();
            CancelContinueMenu();
        }
    }
    //
    private void StopContinueCounter()
    {
        // Stops only the countdown; a pending fade still runs.
        CancelInvoke("StepContinueCounter");
    }
    //
    public void ResumeContinueCounter()
    {
        // The countdown restarts while a tick is left, the last being the one that shows 0; the
        // first resumed tick comes one second later.
        if (continueCounter >= 0)
        {
            InvokeRepeating("StepContinueCounter", 1f, 1f);
        }
        ShowContinueMenuButtons();
    }
    //
    void HideContinueMenuButtons()
    {
        continueButton01GameObject.SetActive(false);
        continueButton02GameObject.SetActive(false);
        continueButton03GameObject.SetActive(false);
    }
    //
    public void ShowContinueMenuButtons()
    {
        continueButton01GameObject.SetActive(true);
        continueButton02GameObject.SetActive(true);
        continueButton03GameObject.SetActive(true);
        SetContinueMenuTexts();
    }
    //
    public void OnContinueButton01Click()
    {
        RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx("keyButton");
        StopContinueCounter();
        // The countdown stays stopped here; ResumeContinueCounter restarts it and shows the
        // buttons again.
        RaldaraGameManager.refToGameManager.ContinueGameForMoney();
        HideContinueMenuButtons();
    }
    //
    public void OnContinueButton02Click()
    {

        RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx("keyButton");
        StopContinueCounter();
        // The ad is requested before the buttons hide, and the countdown stays stopped until it is
        // resumed.
        ShowAdForContinue();
        HideContinueMenuButtons();
    }
    //
    public void OnContinueButton03Click()
    {
        RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx("keyButton");
        StopContinueCounter();
        // Declining takes the same path as a countdown that runs out.
        CancelContinueMenu();
    }
    //
    void CancelContinueMenu()
    {
        RaldaraGameManager.refToGameManager.OnCancelContinueMenu();
        HideContinue();
    }
    //
    void ShowAdForContinue()
    {
        RaldaraGameManager.refToGameManager.RaldaraShowRewardedAdForContinue();
    }
    //
    public void ContinueGame()
    {
        // Entry used once a continue has been granted: gameplay goes on and the prompt closes.
        RaldaraGameManager.refToGameManager.ContinueGameplay();
        HideContinue();
    }
    //
    public void ShowContinue()
    {
        // ShowContinue does not start the countdown; InitContinueMenu does, and the continue text
        // stays hidden until its fade.
        continueTextPanel.gameObject.SetActive(false);
        menuPanel.BringIn();
        gameObject.SetActive(true);
        RaldaraGameManager.refToGameManager.guiDownInfoText.HideTutorial();
        RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx("keyVoiceWrongColor");
        //
        ShowContinueMenuButtons();
        scorePanel.BringIn();
    }
    //
    void SetContinueMenuTexts()
    {
        continueMenuCaption01SpriteText.Text = RaldaraLanguageEngine.lgContinueMenuCaption01[RaldaraLanguageEngine.currentLanguage];
        continueMenuCaption02SpriteText.Text = RaldaraLanguageEngine.lgContinueMenuCaption02[RaldaraLanguageEngine.currentLanguage];
        buttonPaySpriteText.Text = "#" + RaldaraGameManager.refToGameManager.moneyForContinue;
        // Below, the score line is only set for Endless (current score) and Collect (e.g. "7/20");
        // other mission types keep the previous text.
        buttonNoSpriteText.Text = RaldaraLanguageEngine.lgContinueMenuNo[RaldaraLanguageEngine.currentLanguage];
        //
        if (RaldaraGameManager.refToGameManager.currentMissionEngine.missionType == RaldaraMissionType.Endless)
        currentScoreSpriteText.Text = RaldaraGameManager.refToGameManager.gameDataEngine.currentScore.ToString();
        //
        if (RaldaraGameManager.refToGameManager.currentMissionEngine.missionType == RaldaraMissionType.Collect)
        currentScoreSpriteText.Text = RaldaraGameManager.refToGameManager.gameDataEngine.currentCollectedEnemies + "/" + RaldaraGameManager.refToGameManager.currentMissionEngine.missionCollectTarget;
    }
    //
    public void HideContinue()
    {
        menuPanel.Dismiss();
        scorePanel.Dismiss();
        continueTextPanel.Dismiss();
        // Deactivation waits one second so the panel dismiss animations can play.
        Invoke("RemoveMenu", 1f);
        // A fade still pending would swap the upper texts back after this.
        CancelInvoke("FadeContinuePanel");
        ChangeVisOfUpperTextsForContinueMenu(false);
    }
    //
    void RemoveMenu()
    {
        gameObject.SetActive(false);
    }
    //
    void ChangeVisOfUpperTextsForContinueMenu(bool isVis)
    {
        // With isVis true, the title screen's upper texts and background show, and its plus button
        // and the gameplay upper texts hide; false reverses each one.
        RaldaraGameManager.refToGameManager.guiTitleScreenMenu.guiUpInfoTexts.plusButtonGameObject.SetActive(!isVis);
        RaldaraGameManager.refToGameManager.guiTitleScreenMenu.guiUpInfoTexts.backgroundGameObject.SetActive(isVis);
        RaldaraGameManager.refToGameManager.guiTitleScreenMenu.guiUpInfoTexts.gameObject.SetActive(isVis);
        //
        RaldaraGameManager.refToGameManager.guiGameplayUpInfoTexts.gameObject.SetActive(!isVis);
    }
    //
    public void ShowNoMoneyPanel(int tmpMoneyDiff)
    {
        guiNoMoneyMenu.ShowNoMoneyPanelForContinueMenu(tmpMoneyDiff);
        // Only the no-money panel stays active, and the continue menu object is switched off right
        // away.
        gameObject.SetActive(false);
    }
    //
    public void HideNoMoneyPanel()
    {
        guiNoMoneyMenu.HideNoMoneyPanel();
    }
    //
    public void DeactivateNoMoneyPanel()
    {
        guiNoMoneyMenu.DeactivateNoMoneyPanel();
    }

    #endregion Public Methods
}
