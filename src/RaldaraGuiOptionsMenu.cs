/*
 * Runs the options screen: music and sound on/off toggles, music and sound volume steps, language
 * cycling and purchase restore. All labels come from the current language and the game data
 * engine. Each toggle or language change calls ShowOptionsMenu(2) to redraw every label with a
 * shorter animation. Volume steps instead edit the volume labels directly, read the values back
 * from the label text and save both volumes together.
 */
using UnityEngine;

public class RaldaraGuiOptionsMenu : MonoBehaviour {
	
	public UIPanel menuPanel;

	public RaldaraTextLabelAnimator optionsCaptionLabelAnimator;
	public RaldaraTextLabelAnimator musicOnOffLabelAnimator;
	public RaldaraTextLabelAnimator soundOnOffLabelAnimator;
	public RaldaraTextLabelAnimator optionsBackLabelAnimator;
	public RaldaraTextLabelAnimator musicVolLabelAnimator;
	public RaldaraTextLabelAnimator soundVolLabelAnimator;
	public RaldaraTextLabelAnimator restorePurchasesLabelAnimator;
	public RaldaraTextLabelAnimator languageSelectLabelAnimator;
	
	[HideInInspector]
	public bool backToGameOver=false;
	
	#region show and hide menu
	/// <summary>
	/// showTimes is passed to every label animator; the first opening uses 6 and redraws after a
	/// change use 2. Each call also re-zeroes the scale, brings the panel in again and queues
	/// another SayOptions.
	/// </summary>
	public void ShowOptionsMenu(int showTimes=6)
	{
		menuPanel.transform.localScale=new Vector3(0f,0f,1f);
		menuPanel.BringIn();
		
		optionsCaptionLabelAnimator.AnimateTextLabel(RaldaraLanguageEngine.lgOptionsCaption[RaldaraLanguageEngine.currentLanguage],showTimes);		
		optionsBackLabelAnimator.AnimateTextLabel(RaldaraLanguageEngine.lgOptionsBack[RaldaraLanguageEngine.currentLanguage],showTimes);
		
		//on and off music
		if(RaldaraGameManager.refToGameManager.gameDataEngine.isMusicOn)
		{
			musicOnOffLabelAnimator.AnimateTextLabel(RaldaraLanguageEngine.lgOptionsMusicOn[RaldaraLanguageEngine.currentLanguage],showTimes);
		}
		else
		{
			musicOnOffLabelAnimator.AnimateTextLabel(RaldaraLanguageEngine.lgOptionsMusicOff[RaldaraLanguageEngine.currentLanguage],showTimes);
		}
		// on and of sound fy
		if(RaldaraGameManager.refToGameManager.gameDataEngine.isSoundOn)
		{
			soundOnOffLabelAnimator.AnimateTextLabel(RaldaraLanguageEngine.lgOptionsSoundOn[RaldaraLanguageEngine.currentLanguage],showTimes);
		}
		else
		{
			soundOnOffLabelAnimator.AnimateTextLabel(RaldaraLanguageEngine.lgOptionsSoundOff[RaldaraLanguageEngine.currentLanguage],showTimes);
		}
		//other options:
		restorePurchasesLabelAnimator.AnimateTextLabel(RaldaraLanguageEngine.lgOptionsRestorePurchases[RaldaraLanguageEngine.currentLanguage],showTimes);
		languageSelectLabelAnimator.AnimateTextLabel(RaldaraLanguageEngine.lgOptionsLanguage[RaldaraLanguageEngine.currentLanguage],showTimes);
		//labels
		musicVolLabelAnimator.AnimateTextLabel(RaldaraGameManager.refToGameManager.gameDataEngine.GetSavedMusicVolume().ToString(),showTimes);
		soundVolLabelAnimator.AnimateTextLabel(RaldaraGameManager.refToGameManager.gameDataEngine.GetSavedSoundVolume().ToString(),showTimes);
		
		Invoke("SayOptions",0.3f);
	}
	
	void SayOptions()
	{
		RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx("keyVoiceOptions");	
	}
	
	public void HideOptionsMenu()
	{
		menuPanel.Dismiss();
	}
	#endregion
	
	#region options events
	public void OnMusicOnOffClick()
	{		
		
		
		RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx("keyButton");
		
		RaldaraGameManager.refToGameManager.gameDataEngine.ChangeMusicOnOff();
		ShowOptionsMenu(2);
	}
	
	public void OnSoundOnOffClick()
	{
		
		
		
		RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx("keyButton");
		
		RaldaraGameManager.refToGameManager.gameDataEngine.ChangeSoundOnOff();
		
		ShowOptionsMenu(2);
	}
	
	public void OnLanguageChangeClick()
	{
		
		RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx("keyButton");
		
		RaldaraLanguageEngine.ChangeLanguageToNext();
		
		// Redrawing afterwards shows every caption in the language that is now current.
		ShowOptionsMenu(2);
	}
	
	public void OnRestorePurchasesClick()
	{
		RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx("keyButton");
		
		RaldaraGameManager.refToGameManager.RestorePurchases();
	}
	
	private void ChangeMusicVolume(int volChange)
	{
		// The label text is the only store of the current value here, so it must hold an integer
		// string or int.Parse throws FormatException.
		int currentVolume=int.Parse(musicVolLabelAnimator.targetSpriteText.Text);
		
		// Steps that would leave 0..100 are ignored rather than clamped: at 100, a step of +10
		// leaves the value at 100.
		if(currentVolume+volChange>=0 && currentVolume+volChange<=100)
		{
			currentVolume+=volChange;
			musicVolLabelAnimator.targetSpriteText.Text=currentVolume.ToString();
			
			// Both volumes are saved together, so the sound value is read from its own label.
			RaldaraGameManager.refToGameManager.gameDataEngine.ChangeMusicAndSoundVolume(int.Parse(musicVolLabelAnimator.targetSpriteText.Text),int.Parse(soundVolLabelAnimator.targetSpriteText.Text));
		}
	}
	
	public void OnMuscicVolRClick()
	{
		RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx("keyButton");
		
		ChangeMusicVolume(10);
	}
	
	public void OnMuscicVolLClick()
	{
		RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx("keyButton");
		
		ChangeMusicVolume(-10);
	}
	
	private void ChangeSoundVolume(int volChange)
	{
		int currentVolume=int.Parse(soundVolLabelAnimator.targetSpriteText.Text);
		
		// Same 0..100 rule as for music: at 0, a step of -10 does nothing.
		if(currentVolume+volChange>=0 && currentVolume+volChange<=100)
		{
			currentVolume+=volChange;
			soundVolLabelAnimator.targetSpriteText.Text=currentVolume.ToString();
			
			// Saves both labels' values, as the music step does.
			RaldaraGameManager.refToGameManager.gameDataEngine.ChangeMusicAndSoundVolume(int.Parse(musicVolLabelAnimator.targetSpriteText.Text),int.Parse(soundVolLabelAnimator.targetSpriteText.Text));
		}
	}
	
	public void OnSoundVolRClick()
	{
		RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx("keyButton");
		
		ChangeSoundVolume(10);
	}
	
	public void OnSoundVolLClick()
	{
		RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx("keyButton");
		
		ChangeSoundVolume(-10);
	}
	



	#endregion
}
