/*
 * Runs the title screen intro as a chain of timed Invoke steps. StartMainMenuAnimation shows only
 * the logo; 1.5 seconds later the endless entry appears, then 0.5 seconds after that the missions
 * entry with a completed/total count, then after another 0.5 seconds the menu buttons, info texts
 * and remove-ads button. From then on the logo replays every 10 seconds. The best score passed in
 * earlier is cached so it can be redrawn when the endless entry appears. Hiding cancels all
 * pending invokes, dismisses the panel and deactivates the object 0.4 seconds later;
 * RestartTitleMenu resets the scale and reactivates it.
 */
using UnityEngine;
public class RaldaraGuiTitleScreenMenu : MonoBehaviour
{
    [Header("Game Logo")]
    public RaldaraTextLabelAnimator mainScreenGameLogoUp;
    public RaldaraTextLabelAnimator mainScreenGameLogoDown;

    [Header ("Game Logo - Text Mesh PRO")]
    public RaldaraTextMeshProTextAnimator mainScreenGameLogoUpTMP;
    public RaldaraTextMeshProTextAnimator mainScreenGameLogoDownTMP;

    
    [Header("Start Endless")]
    public RaldaraTextLabelAnimator startEndlessCaptionUp;
    public RaldaraTextLabelAnimator startEndlessCaptionDown;
    public RaldaraTextLabelAnimator startEndlessInfoText; 
    
    [Header("Start Missions")]

    public RaldaraTextLabelAnimator startMissionsCaptionUp;
    public RaldaraTextLabelAnimator startMissionsCaptionDown;
    public RaldaraTextLabelAnimator startMissionsInfoText;   

    [Header ("GUI Panels")]
    public UIPanel gameLogoPanel;    
    public UIPanel startEndlessPanel;
    public UIPanel startMissionsPanel;
    public UIPanel arrow01Panel;
    public UIPanel arrow02Panel;
    public UIPanel menuButtonsPanel;
    public UIPanel upInfoTextsPanel;
    public UIPanel guiTitleScreenPanel;

    [Header ("GuiUpInfoTexts")]
    public RaldaraGuiUpInfoTexts guiUpInfoTexts;

    [Header ("Heroes Container")]
    public RaldaraGuiHeroesContainer heroesContainer;

    /// <summary>
    /// Holds the last value given to StartEndlesInfoUpdate and is redrawn in ShowDownMenu. It stays
    /// 0 until that method is first called.
    /// </summary>
    private int bestScoreToShow;
    /// <summary>
    /// Rebuilt from zero by every CalculateCompletedMissions call.
    /// </summary>
    private int numOfMissions;
    private int numOfCompletedMissions;

    void Start()
    {   

    }
   
    public void StartEndlesInfoUpdate(int bestScore)
    {
        bestScoreToShow = bestScore;
        // A best score of 1250 shows as "-1250-", animated with a count of 10.
        startEndlessInfoText.AnimateTextLabel("-" + bestScore.ToString() + "-",10);
    }

    public void StartMainMenuAnimation()
    {      
        // Clears the repeating logo animation and any step still pending from an earlier run, so a
        // restart does not run two chains at once.
        CancelInvoke();
          
        gameLogoPanel.BringIn();
        AnimateGameLogo();

        arrow01Panel.gameObject.SetActive(false);
        startEndlessPanel.gameObject.SetActive(false);

        arrow02Panel.gameObject.SetActive(false);
        startMissionsPanel.gameObject.SetActive(false);            
        menuButtonsPanel.gameObject.SetActive(false);   
        upInfoTextsPanel.gameObject.SetActive(false);  

        // The remove-ads button stays hidden until ShowDownMenuSteep3 calls ShowRemoveAdsButton.
        RaldaraGameManager.refToGameManager.guiUpRemoveAdsButton.gameObject.SetActive(false);

        // Timeline from this call: logo at 0 s, endless entry at 1.5 s, missions at 2.0 s, buttons
        // and info texts at 2.5 s.
        Invoke("ShowDownMenu",1.5f);
    }

    void AnimateGameLogo()
    {
        mainScreenGameLogoUpTMP.AnimateTextLabel("EXTRA",8);
        mainScreenGameLogoDownTMP.AnimateTextLabel("COLOR",14);
        // The voice plays 1.2 seconds after every logo animation, including each 10-second repeat.
        Invoke("UseVoiceExtraColor",1.2f);
    }

    void UseVoiceExtraColor()
    {
        RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx("keyVoiceExtraColor",0);
    }

    void ShowDownMenu()
    {    
        arrow01Panel.gameObject.SetActive(true);      
        startEndlessPanel.gameObject.SetActive(true);       
            
        arrow01Panel.BringIn();
        startEndlessPanel.BringIn();   

        startEndlessCaptionUp.AnimateTextLabel(RaldaraLanguageEngine.lgStartEndless_Start[RaldaraLanguageEngine.currentLanguage],8);
        startEndlessCaptionDown.AnimateTextLabel(RaldaraLanguageEngine.lgStartEndless_Endless[RaldaraLanguageEngine.currentLanguage],14);        
        StartEndlesInfoUpdate(bestScoreToShow);
        Invoke("ShowDownMenuSteep2",0.5f);
    }

    void ShowDownMenuSteep2()
    {              
        arrow02Panel.gameObject.SetActive(true);
        startMissionsPanel.gameObject.SetActive(true);     
            
        arrow02Panel.BringIn();          
        startMissionsPanel.BringIn();

        startMissionsCaptionUp.AnimateTextLabel(RaldaraLanguageEngine.lgStartMissions_Start[RaldaraLanguageEngine.currentLanguage],8);
        startMissionsCaptionDown.AnimateTextLabel(RaldaraLanguageEngine.lgStartMissions_Missions[RaldaraLanguageEngine.currentLanguage],14);

        // Must run before the label below so the counts are current and not left from an earlier
        // call.
        CalculateCompletedMissions();

        // With 3 of 20 missions done, this shows "-3/20-".
        startMissionsInfoText.AnimateTextLabel("-" + numOfCompletedMissions  + "/"+numOfMissions +  "-",10);  
        Invoke("ShowDownMenuSteep3",0.5f);
    }

    void CalculateCompletedMissions()
    {
        // Reset before summing so repeated calls do not add up; an empty box array gives "-0/0-".
        numOfMissions = 0;
        numOfCompletedMissions = 0;

        for(int i = 0; i < RaldaraGameManager.refToGameManager.guiMissionsMenu.missionBoxesArray.Length;i++)                
        {
           // Each box recounts its own totals before they are read into the running sums.
           RaldaraGameManager.refToGameManager.guiMissionsMenu.missionBoxesArray[i].CallcutlateTotalAndCompletedMissions();
           numOfMissions+=RaldaraGameManager.refToGameManager.guiMissionsMenu.missionBoxesArray[i].numOfMissionsInPackage;
           numOfCompletedMissions+=RaldaraGameManager.refToGameManager.guiMissionsMenu.missionBoxesArray[i].numOfCompletedMissions;
        }   
    }

    public int GetNumOfCompletedMissions()
    {
        // Recounts on every call instead of returning the cached value.
        CalculateCompletedMissions();
        return numOfCompletedMissions;
    }

    void ShowDownMenuSteep3()
    {        
        menuButtonsPanel.gameObject.SetActive(true);     
        menuButtonsPanel.BringIn();
        ShowUpInfoTexts();
        RaldaraGameManager.refToGameManager.ShowRemoveAdsButton();

        // The first repeat comes after 10 seconds and then every 10 seconds, until CancelInvoke in
        // StartMainMenuAnimation or HideTitleScreenMenu stops it.
        InvokeRepeating("AnimateGameLogo",10,10);
    }   

    public void HideTitleScreenMenu()
    {
        CancelInvoke();
        guiTitleScreenPanel.Dismiss();  
        // The 0.4 second delay lets the dismiss play before the whole object is deactivated.
        Invoke("DisableTitlemenu",0.4f);
    }
    
    public void ShowUpInfoTexts()
    {
        upInfoTextsPanel.gameObject.SetActive(true);        
        upInfoTextsPanel.BringIn();
        guiUpInfoTexts.AnimateLeftAndRightTextAnimators();
    }

    public void HideUpInfoTexts()
    {
        // Deactivates at once, with no dismiss animation.
        upInfoTextsPanel.gameObject.SetActive(false);        
    }


    void DisableTitlemenu()
    {
        gameObject.SetActive(false);
    }


    public void RestartTitleMenu()
    {
        // Sets the panel scale back to one before reactivation, so it starts at full size whatever
        // scale it had when hidden.
        guiTitleScreenPanel.transform.localScale = new Vector3(1,1,1);
        gameObject.SetActive(true);
    }

    public void SetHeroInHeroesContainer(int heroID)
    {
        heroesContainer.ShowHero(heroID,true);
    }
}
