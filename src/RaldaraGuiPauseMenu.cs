/*
 * Runs the in-game pause menu. Opening the menu brings in the panel and animates these labels from
 * the current language and saved settings: the caption, the back label, the music and sound on/off
 * labels, and the two volume numbers. Back and quit dismiss the panel at once, then use Invoke to
 * resume play or return to the main menu 1.2 seconds later. The on/off clicks flip the stored
 * setting first and then redraw every label. The volume arrows treat the number shown in each
 * volume label as the current volume: they parse it, step it by 10 within 0 to 100, write it back,
 * and save both volumes together.
 */
using UnityEngine;
using UnityEngine.UI;

public class RaldaraGuiPauseMenu : MonoBehaviour
{
    public UIPanel thisMenuPanel;

    [Header("Buttons:")]

    public RaldaraTextLabelAnimator pauseCaptionLabelAnimator;
    public RaldaraTextLabelAnimator musicOnOffLabelAnimator;
    public RaldaraTextLabelAnimator soundOnOffLabelAnimator;
    public RaldaraTextLabelAnimator pauseBackLabelAnimator;

     [Header("Volume labels:")]

    public RaldaraTextLabelAnimator musicVolLabelAnimator;
    public RaldaraTextLabelAnimator soundVolLabelAnimator;   
  
    public void ShowMenu()
    {
        thisMenuPanel.BringIn();
        thisMenuPanel.gameObject.SetActive(true);
    
        // A count of 6 is used when the menu opens; the toggle handlers pass 2, so label updates
        // after a click replay more briefly.
        SetLanguageTexts(6);
    }

    /// <summary>
    /// Rebuilds every label on each call, indexing the language tables by currentLanguage and
    /// passing showTimes to every animator.
    /// </summary>
    public void SetLanguageTexts(int showTimes = 6)
    {        

        pauseCaptionLabelAnimator.AnimateTextLabel(RaldaraLanguageEngine.lgPauseMenuCaption[RaldaraLanguageEngine.currentLanguage],showTimes);
        pauseBackLabelAnimator.AnimateTextLabel(RaldaraLanguageEngine.lgPauseMenuBack[RaldaraLanguageEngine.currentLanguage],showTimes);

        // When called from OnMusicOnOffClick, the flag has already been flipped, so the label
        // shows the new state.
        if (RaldaraGameManager.refToGameManager.gameDataEngine.isMusicOn)
        {
            musicOnOffLabelAnimator.AnimateTextLabel(RaldaraLanguageEngine.lgPauseMusicOn[RaldaraLanguageEngine.currentLanguage],showTimes);               
        }
        else
        {
            musicOnOffLabelAnimator.AnimateTextLabel(RaldaraLanguageEngine.lgPauseMusicOff[RaldaraLanguageEngine.currentLanguage],showTimes);               
        }

        if (RaldaraGameManager.refToGameManager.gameDataEngine.isSoundOn)
        {
            soundOnOffLabelAnimator.AnimateTextLabel(RaldaraLanguageEngine.lgPauseSoundOn[RaldaraLanguageEngine.currentLanguage],showTimes);               
        }
        else
        {
            soundOnOffLabelAnimator.AnimateTextLabel(RaldaraLanguageEngine.lgPauseSoundOff[RaldaraLanguageEngine.currentLanguage],showTimes);               
        }


        // These numbers become the working values that ChangeMusicVolume and ChangeSoundVolume
        // parse back, so they must stay plain integers.
        musicVolLabelAnimator.AnimateTextLabel(RaldaraGameManager.refToGameManager.gameDataEngine.GetSavedMusicVolume().ToString(),showTimes);
        soundVolLabelAnimator.AnimateTextLabel(RaldaraGameManager.refToGameManager.gameDataEngine.GetSavedSoundVolume().ToString(),showTimes);
    }

    public void HideMenu()
    {            
        thisMenuPanel.Dismiss();
    }

    public void OnBackButtonClick()
    {
        HideMenu();
        // Invoke finds ResumeGameplay by its string name, so renaming that method stops resume
        // from firing. The delay lets the dismiss play first.
        Invoke("ResumeGameplay",1.2f);   
    }

    public void OnQuitButtonClick()
    {
        // The camera starts turning before the panel is hidden, and the scene change waits 1.2
        // seconds.
        RaldaraGameManager.refToGameManager.RotateCameraOnBackToMainMenuFromPauseMenu();
        HideMenu();

        Invoke("QuitToMainMenu",1.2f);     
    }

    void QuitToMainMenu()
    {
        // Clears every pending Invoke on this component. If back and then quit are both clicked,
        // ResumeGameplay fires first and this cancels QuitToMainMenu, or the reverse.
        CancelInvoke();
        RaldaraGameManager.refToGameManager.ReturnToMainMenu();
    }

    void ResumeGameplay()
    {
        CancelInvoke();
        RaldaraGameManager.refToGameManager.UnPauseGameplay();
    }

    public void OnMusicOnOffClick()
    {
        RaldaraGameManager.refToGameManager.gameDataEngine.ChangeMusicOnOff();
        SetLanguageTexts(2);
    }

    public void OnSoundOnOffClick()
    {
        RaldaraGameManager.refToGameManager.gameDataEngine.ChangeSoundOnOff();
        SetLanguageTexts(2);
    }

    void ChangeMusicVolume(int volChange)
    {
        // int.Parse throws a FormatException if the label holds anything but an integer.
        int currentVolume = int.Parse(musicVolLabelAnimator.targetSpriteText.Text);
        
        // A step that would leave 0 to 100 is dropped, not clamped. From 100, +10 gives 110, so
        // nothing changes; from 95, the volume could never reach 100.
        if(currentVolume + volChange >= 0 && currentVolume + volChange <= 100)
        {
            currentVolume +=  volChange;
            musicVolLabelAnimator.targetSpriteText.Text = currentVolume.ToString();
            // Both labels are parsed here, so both must hold valid numbers for a music change to
            // save.
            RaldaraGameManager.refToGameManager.gameDataEngine.ChangeMusicAndSoundVolume(int.Parse(musicVolLabelAnimator.targetSpriteText.Text),int.Parse(soundVolLabelAnimator.targetSpriteText.Text));

        }
    }

    public void OnMuscicVolRClick()
    {     
        // The click sound plays even when the step is rejected at a limit.
        RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx("keyButton",0);  
        ChangeMusicVolume(10);
    }

    public void OnMuscicVolLClick()
    {    
        RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx("keyButton",0);   
        ChangeMusicVolume(-10);
    }

    void ChangeSoundVolume(int volChange)
    {
        // Mirrors ChangeMusicVolume with the sound label and the same 0 to 100 range and save
        // call.
        int currentVolume = int.Parse(soundVolLabelAnimator.targetSpriteText.Text);
        
        if(currentVolume + volChange >= 0 && currentVolume + volChange <= 100)
        {
           currentVolume +=  volChange;
           soundVolLabelAnimator.targetSpriteText.Text = currentVolume.ToString();
           RaldaraGameManager.refToGameManager.gameDataEngine.ChangeMusicAndSoundVolume(int.Parse(musicVolLabelAnimator.targetSpriteText.Text),int.Parse(soundVolLabelAnimator.targetSpriteText.Text));       
        }
    }

    public void OnSoundVolRClick()
    {   
        RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx("keyButton",0);     
        ChangeSoundVolume(10);
    }

    public void OnSoundVolLClick()
    {     
        RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx("keyButton",0);   
        ChangeSoundVolume(-10);
    }
}
