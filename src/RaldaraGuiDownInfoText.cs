/*
 * Runs the lower info strip: a status line with speed values and experience, and a timed tutorial
 * of voiced tips that ends with one of seven rotating motivation lines. ShowMenu starts the
 * tutorial, each step schedules the next with Invoke by method name, and HideTutorial cancels
 * every pending step. The motivation index persists between sequences, so each one shows the next
 * phrase.
 */
using System.Text;
using UnityEngine;

/// <summary>
/// RaldaraGuiDownInfoText
/// </summary>
public class RaldaraGuiDownInfoText : MonoBehaviour
{
    #region Public Members

    [SerializeField] public UIPanel menuPanel;
    [SerializeField] public RaldaraTextLabelAnimator statusTextLabelAnimator;
    [SerializeField] public RaldaraTextLabelAnimator tutorialTextLabelAnimator;

    #endregion Public Members


    #region Private Members

    private StringBuilder sb;
    /// <summary>
    /// Upper bound for currentMotivationTextNum, which runs from 1 to this value and then wraps.
    /// </summary>
    private int numOfMotivationTexts = 7;
    /// <summary>
    /// The field keeps its value across ShowMenu calls.
    /// </summary>
    private int currentMotivationTextNum = 1;

    #endregion Private Members


    #region Public Methods

    /// <summary>
    /// The builder exists only after Awake, so UpdateStatusInfo cannot run before it.
    /// </summary>
    void Awake()
    {
        sb = new StringBuilder();
    }
    //
    public void ShowMenu()
    {
        gameObject.SetActive(true);
        menuPanel.BringIn();
        UpdateStatusInfo();
        //
        CancelInvoke();
        tutorialTextLabelAnimator.gameObject.SetActive(true);
        ShowTutorialTapToChangeTheColor();
    }
    //
    public void UpdateStatusInfo(int timeMod = 5)
    {
        // Reuses one builder by resetting its length instead of allocating a new string builder on
        // each update.
        sb.Length = 0;
        // The line reads speedMod and the level-adjusted speed, each with four decimals, then the
        // experience points over the level requirement, e.g. "1.2500 : 1.3750 : 40/100".
        sb.Append(RaldaraGameManager.refToGameManager.speedMod.ToString("F4"));
        sb.Append(" : ");
        sb.Append(RaldaraGameManager.refToGameManager.GetSpeedModWithLevel().ToString("F4"));
        sb.Append(" : ");
        sb.Append(RaldaraGameManager.refToGameManager.gameDataEngine.currentExpPoints);
        sb.Append("/");
        sb.Append(RaldaraGameManager.refToGameManager.gameDataEngine.CalculateExpForCurrentLevel());
        // timeMod goes straight to the animator, and callers that omit it pass 5.
        statusTextLabelAnimator.AnimateTextLabel(sb.ToString(), timeMod);
    }
    //
    public void ShowTutorialTapToChangeTheColor()
    {
        tutorialTextLabelAnimator.AnimateTextLabel(RaldaraLanguageEngine.lgTapToChangeTheColor[RaldaraLanguageEngine.currentLanguage]);
        RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx("keyVoiceTapToChangeTheColor");
        // Tutorial timing: the second message comes at 2 s, then Endless missions get an extra
        // message at 8 s and the motivation text at 16 s, other missions get the motivation text
        // at 8 s, and the text hides 6 s after that.
        Invoke("ShowTutorialConnectToTheSameColor", 2);
    }
    //
    public void ShowTutorialConnectToTheSameColor()
    {
        tutorialTextLabelAnimator.AnimateTextLabel(RaldaraLanguageEngine.lgConnectToTheSameColor[RaldaraLanguageEngine.currentLanguage]);
        // The Endless branch takes a step that adds its own 8 s delay before the motivation text;
        // the other branch goes to it directly.
        RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx("keyVoiceConnectToTheSameColor");
        //
        if (RaldaraGameManager.refToGameManager.currentMissionEngine.missionType == RaldaraMissionType.Endless)
        Invoke("ShowTutorialEveryChangeIsAPoint", 6);
        //
        else
        Invoke("ShowTutorialGoodLuck", 6);
    }
    //
    public void ShowTutorialEveryChangeIsAPoint()
    {
        tutorialTextLabelAnimator.AnimateTextLabel(RaldaraLanguageEngine.lgEveryColorChangeIsAPoint[RaldaraLanguageEngine.currentLanguage]);
        RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx("keyVoiceEveryChangeIsAPoint");
        // Eight seconds after the Endless-only tip, the same final step runs as for the other
        // mission types.
        Invoke("ShowTutorialGoodLuck", 8);
    }
    //
    public void ShowTutorialGoodLuck()
    {
        ShowAndSayMotivationText();
        // The tutorial ends six seconds after the motivation text appears.
        Invoke("HideTutorial", 6);
    }
    //
    void ShowAndSayMotivationText()
    {
        // Indices 1 to 7 each map to one phrase and its voice clip.
        if (currentMotivationTextNum == 1)
        {
            tutorialTextLabelAnimator.AnimateTextLabel(RaldaraLanguageEngine.lgBeTheBest[RaldaraLanguageEngine.currentLanguage]);
            RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx("keyVoiceBeTheBest");
        }
        if (currentMotivationTextNum == 2)
        {
            tutorialTextLabelAnimator.AnimateTextLabel(RaldaraLanguageEngine.lgGoodLuck[RaldaraLanguageEngine.currentLanguage]);
            RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx("keyVoiceGoodLuck");
        }
        if (currentMotivationTextNum == 3)
        {
            tutorialTextLabelAnimator.AnimateTextLabel(RaldaraLanguageEngine.lgBeAwesome[RaldaraLanguageEngine.currentLanguage]);
            RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx("keyVoiceBeAwesome");
        }
        if (currentMotivationTextNum == 4)
        {
            tutorialTextLabelAnimator.AnimateTextLabel(RaldaraLanguageEngine.lgHaveFun[RaldaraLanguageEngine.currentLanguage]);
            RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx("keyVoiceHaveFun");
        }
        if (currentMotivationTextNum == 5)
        {
            tutorialTextLabelAnimator.AnimateTextLabel(RaldaraLanguageEngine.lgBeAmazing[RaldaraLanguageEngine.currentLanguage]);
            RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx("keyVoiceBeAmazing");
        }
        if (currentMotivationTextNum == 6)
        {
            tutorialTextLabelAnimator.AnimateTextLabel(RaldaraLanguageEngine.lgDontGiveUp[RaldaraLanguageEngine.currentLanguage]);
            RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx("keyVoiceDontGiveUp");
        }
        if (currentMotivationTextNum == 7)
        {
            tutorialTextLabelAnimator.AnimateTextLabel(RaldaraLanguageEngine.lgDontStop[RaldaraLanguageEngine.currentLanguage]);
            RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx("keyVoiceDontStop");
        }

        // Wraps after 7 back to 1, so the next sequence starts the cycle again.
        currentMotivationTextNum++;
        if (currentMotivationTextNum > numOfMotivationTexts)
        {
            currentMotivationTextNum = 1;
        }
    }

    //
    public void HideTutorial()
    {
        // Also cancels any tutorial step still pending, so no later message comes back after
        // hiding; the continue menu calls this when it shows.
        CancelInvoke();
        tutorialTextLabelAnimator.gameObject.SetActive(false);
    }

    #endregion Public Methods
}
