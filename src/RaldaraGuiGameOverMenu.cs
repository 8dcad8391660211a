/*
 * Drives the end-of-round screen. ShowGameOver picks the endless or failed-mission layout from the
 * current mission type, and ShowMissionComplete builds the success layout. Each layout sets which
 * labels and buttons are active and fills them with localized text. It then runs one
 * CalculateLevelAndMoney method, which reads, updates and displays level, percent and credits
 * through the game data engine and reports the result to analytics. On success a timed Invoke
 * chain follows: the completion sound after 0.2 seconds, then a rotating voice line two seconds
 * later. Everything goes through the shared RaldaraGameManager.refToGameManager instance.
 */
using UnityEngine;

public class RaldaraGuiGameOverMenu : MonoBehaviour 
{

	public RaldaraTextLabelAnimator gameOverGameLogoUpLabelAnimator;
	public RaldaraTextLabelAnimator gameOverGameLogoDownLabelAnimator; 
	public RaldaraTextLabelAnimator gameOverCaptionLabelAnimator;

	[Header("game over info texts")]
	public RaldaraTextLabelAnimator gameOverinfoUp01LabelAnimator;
	public RaldaraTextLabelAnimator gameOverinfoUp02LabelAnimator;
	public RaldaraTextLabelAnimator gameOverinfoDown01LabelAnimator;
	public RaldaraTextLabelAnimator gameOverinfoDown02LabelAnimator;

	[Header("Game over score texts")]
	public SpriteText gameOverScoreLabelText;
	public SpriteText gameOverScorePointsText;
	public SpriteText gameOverBestPointsText;


	[Header("mission end texts")]
	public RaldaraTextLabelAnimator missionEndMissionCaptionLabelAnimator;
	public RaldaraTextLabelAnimator missionEndProgressLabelAnimator;
	public RaldaraTextLabelAnimator missionEndCompleteLabelAnimator;
	public RaldaraTextLabelAnimator missionEndFailedLabelAnimator;

	[Header("buttons with texts")]
	public UIButton3D menuButton;
	public UIButton3D restartButton;
	public UIButton3D nextMissionButton;

	[Header("Heroes Container")]
	public RaldaraGuiHeroesContainer heroesContainer;

	[Header("Mission Complete Animation")]
	public GameObject missionCompleteAnimationGameObject;

	/// <summary>
	/// Number of voice lines SayMotivatorOnMissionComplete cycles through. It must match the
	/// highest case handled there (8); if it were larger, the counter would reach values that play
	/// no sound.
	/// </summary>
	private int numOfMissionCompleteMotivators = 8;
	/// <summary>
	/// Next voice line to play, counted from 1. It persists for the life of this component, so
	/// successive wins rotate through the lines instead of replaying the first.
	/// </summary>
	private int currentMissionMotivatorNum = 1;

	/// <summary>
	/// Settles the endless-mode reward and shows it. The player level is read first and again last,
	/// so any level change made by the money and percent calls in between shows up as currentLevel
	/// &gt; prevLevel. Keep the two level reads around every reward call so the check covers them
	/// all.
	/// </summary>
	private void CalculateLevelAndMoneyForEndless()
	{
		int prevLevel = RaldaraGameManager.refToGameManager.gameDataEngine.GetCurrentPlayerLevel();
		int tmpCurrentScore = RaldaraGameManager.refToGameManager.gameDataEngine.currentScore;
		int tmpMoneyChange = RaldaraGameManager.refToGameManager.gameDataEngine.CalculateMoneyChange();
		int tmpMoneyChangeToAdd = RaldaraGameManager.refToGameManager.gameDataEngine.AddMoneyFromScoreOnGameOver();
		int tmpPercentChange = RaldaraGameManager.refToGameManager.gameDataEngine.CalculatePercentChangeFromEndlessScoreChange();
		int currentLevel = RaldaraGameManager.refToGameManager.gameDataEngine.GetCurrentPlayerLevel();

		if (currentLevel > prevLevel)
		{
			// ShowLevelUpInfo only writes a log message, so a level-up produces no on-screen
			// change here.
			ShowLevelUpInfo();
		}

		// Level text is the localized level word, the formatted level and the current percent. For
		// example, level 5 at 40 percent reads as the level word, the formatted 5, then "40%".
		gameOverinfoUp01LabelAnimator.AnimateTextLabel(RaldaraLanguageEngine.lgLevel[RaldaraLanguageEngine.currentLanguage]+" "+ RaldaraSimpleNumberFormater.FormatNumberForText(currentLevel) +" "+ RaldaraGameManager.refToGameManager.gameDataEngine.GetCurrentLevelPercent()+"%",16);
		// The upper pair is a compact readout, and the lower pair repeats it with the gains in
		// brackets. For example, a value of 1200 from AddMoneyFromScoreOnGameOver and 150 from
		// CalculateMoneyChange shows "#1200" above and "…: #1200 [+#150]" below.
		gameOverinfoUp02LabelAnimator.AnimateTextLabel("#"+tmpMoneyChangeToAdd.ToString(),16);
		gameOverinfoDown01LabelAnimator.AnimateTextLabel(RaldaraLanguageEngine.lgGameoverCredits[RaldaraLanguageEngine.currentLanguage]+": #" +tmpMoneyChangeToAdd.ToString()+ " [+#"+tmpMoneyChange+"]" ,14 );
		gameOverinfoDown02LabelAnimator.AnimateTextLabel(RaldaraLanguageEngine.lgLevel[RaldaraLanguageEngine.currentLanguage]+" "+ RaldaraSimpleNumberFormater.FormatNumberForText(currentLevel) +" "+ RaldaraGameManager.refToGameManager.gameDataEngine.GetCurrentLevelPercent()+"% [+"+(tmpPercentChange).ToString()+"%]" ,12 );

		// Reports the score read at the start, the current best, the new level and the same three
		// change figures shown on screen.
		RaldaraGameManager.refToGameManager.analyticsEngine.EventEndlessGameover(tmpCurrentScore ,RaldaraGameManager.refToGameManager.gameDataEngine.currentBest, currentLevel, tmpPercentChange,  tmpMoneyChangeToAdd ,tmpMoneyChange);
	}

	/// <summary>
	/// Success variant. Money and percent come from the mission-specific calculations, each given
	/// the current mission's missionBonus, instead of the score-based calls used in endless mode.
	/// The same before-and-after level check applies.
	/// </summary>
	private void CalculateLevelAndMoneyForMissionSuccess()
	{
		int prevLevel = RaldaraGameManager.refToGameManager.gameDataEngine.GetCurrentPlayerLevel();
		int tmpMoneyChange = RaldaraGameManager.refToGameManager.gameDataEngine.CalculateMoneyChangeOnMissionSuccess(RaldaraGameManager.refToGameManager.currentMissionEngine.missionBonus);
		int tmpMoneyChangeToAdd = RaldaraGameManager.refToGameManager.gameDataEngine.AddMoneyFromScoreOnMissionSuccess(RaldaraGameManager.refToGameManager.currentMissionEngine.missionBonus);
		int tmpPercentChange = RaldaraGameManager.refToGameManager.gameDataEngine.CalculatePercentChangeOnMissionSuccess(RaldaraGameManager.refToGameManager.currentMissionEngine.missionBonus);
		int currentLevel = RaldaraGameManager.refToGameManager.gameDataEngine.GetCurrentPlayerLevel();

		if (currentLevel > prevLevel)
		{
			ShowLevelUpInfo();
		}

		gameOverinfoUp01LabelAnimator.AnimateTextLabel(RaldaraLanguageEngine.lgLevel[RaldaraLanguageEngine.currentLanguage]+" "+ RaldaraSimpleNumberFormater.FormatNumberForText(currentLevel) +" "+ RaldaraGameManager.refToGameManager.gameDataEngine.GetCurrentLevelPercent()+"%",16);
		gameOverinfoUp02LabelAnimator.AnimateTextLabel("#"+tmpMoneyChangeToAdd.ToString(),16);
		gameOverinfoDown01LabelAnimator.AnimateTextLabel("CREDITS: #" +tmpMoneyChangeToAdd.ToString()+ " [+#"+tmpMoneyChange.ToString()+"]" ,14 );
		gameOverinfoDown02LabelAnimator.AnimateTextLabel(RaldaraLanguageEngine.lgLevel[RaldaraLanguageEngine.currentLanguage]+" "+ RaldaraSimpleNumberFormater.FormatNumberForText(currentLevel) +" "+ RaldaraGameManager.refToGameManager.gameDataEngine.GetCurrentLevelPercent()+"% [+"+(tmpPercentChange).ToString()+"%]" ,12 );

		// Reports the mission name, enemies collected against the collect target, and the same
		// level and money figures.
		RaldaraGameManager.refToGameManager.analyticsEngine.EventMissionComplete(RaldaraGameManager.refToGameManager.currentMissionEngine.missionName,RaldaraGameManager.refToGameManager.gameDataEngine.currentCollectedEnemies, RaldaraGameManager.refToGameManager.currentMissionEngine.missionCollectTarget, currentLevel, tmpPercentChange, tmpMoneyChangeToAdd , tmpMoneyChange);

	}

	/// <summary>
	/// Failed-mission variant. It uses the same score-based money and percent calls as endless
	/// mode, so a failed collect mission still pays out by score. Only the analytics event and its
	/// mission fields differ.
	/// </summary>
	private void CalculateLevelAndMoneyForMissionFailed()
	{
		int prevLevel = RaldaraGameManager.refToGameManager.gameDataEngine.GetCurrentPlayerLevel();
		int tmpMoneyChange = RaldaraGameManager.refToGameManager.gameDataEngine.CalculateMoneyChange();
		int tmpMoneyChangeToAdd = RaldaraGameManager.refToGameManager.gameDataEngine.AddMoneyFromScoreOnGameOver();
		int tmpPercentChange = RaldaraGameManager.refToGameManager.gameDataEngine.CalculatePercentChangeFromEndlessScoreChange();
		int currentLevel = RaldaraGameManager.refToGameManager.gameDataEngine.GetCurrentPlayerLevel();

		if (currentLevel > prevLevel)
		{
			ShowLevelUpInfo();
		}

		gameOverinfoUp01LabelAnimator.AnimateTextLabel(RaldaraLanguageEngine.lgLevel[RaldaraLanguageEngine.currentLanguage]+" "+ RaldaraSimpleNumberFormater.FormatNumberForText(currentLevel) +" "+ RaldaraGameManager.refToGameManager.gameDataEngine.GetCurrentLevelPercent()+"%",16);
		gameOverinfoUp02LabelAnimator.AnimateTextLabel("#"+tmpMoneyChangeToAdd.ToString(),16);
		gameOverinfoDown01LabelAnimator.AnimateTextLabel("CREDITS: #" +tmpMoneyChangeToAdd.ToString()+ " [+#"+tmpMoneyChange.ToString()+"]" ,14 );
		gameOverinfoDown02LabelAnimator.AnimateTextLabel(RaldaraLanguageEngine.lgLevel[RaldaraLanguageEngine.currentLanguage]+" "+ RaldaraSimpleNumberFormater.FormatNumberForText(currentLevel) +" "+ RaldaraGameManager.refToGameManager.gameDataEngine.GetCurrentLevelPercent()+"% [+"+(tmpPercentChange).ToString()+"%]" ,12 );

		RaldaraGameManager.refToGameManager.analyticsEngine.EventMissionFailed( RaldaraGameManager.refToGameManager.currentMissionEngine.missionName ,RaldaraGameManager.refToGameManager.gameDataEngine.currentCollectedEnemies ,RaldaraGameManager.refToGameManager.currentMissionEngine.missionCollectTarget, currentLevel, tmpPercentChange,  tmpMoneyChangeToAdd ,tmpMoneyChange); 

	}

	/// <summary>
	/// Refreshes only the upper pair from stored level, percent and currentMoney, calling none of
	/// the Add or Calculate reward methods. Here the credits label shows currentMoney rather than a
	/// value returned by a reward call.
	/// </summary>
	public void UpdateUpperInfo()
	{

		int currentLevel = RaldaraGameManager.refToGameManager.gameDataEngine.GetCurrentPlayerLevel();

		gameOverinfoUp01LabelAnimator.AnimateTextLabel(RaldaraLanguageEngine.lgLevel[RaldaraLanguageEngine.currentLanguage]+" "+ RaldaraSimpleNumberFormater.FormatNumberForText(currentLevel) +" "+ RaldaraGameManager.refToGameManager.gameDataEngine.GetCurrentLevelPercent()+"%",16);
		gameOverinfoUp02LabelAnimator.AnimateTextLabel("#"+RaldaraGameManager.refToGameManager.gameDataEngine.currentMoney.ToString(),16);

	}

	/// <summary>
	/// Entry point for a lost round, made of two independent checks: Endless shows the score layout
	/// and Collect shows the failed-mission layout. Any other mission type changes nothing on
	/// screen but still reaches the garbage collection call.
	/// </summary>
	public void ShowGameOver()
	{
		if(RaldaraGameManager.refToGameManager.currentMissionEngine.missionType == RaldaraMissionType.Endless)
		{
			ShowEndlessGameOver();
		}

		if(RaldaraGameManager.refToGameManager.currentMissionEngine.missionType == RaldaraMissionType.Collect)
		{
			ShowMissionFailed();
		}

		// Forces a full managed garbage collection while the end screen is up. The call blocks
		// until the collection finishes.
		System.GC.Collect();

	}

	/// <summary>
	/// Endless layout: score and best are shown, the mission labels and the completion animation
	/// are hidden, and only the menu and restart buttons are offered.
	/// </summary>
	private void ShowEndlessGameOver()
	{

		// Switched off explicitly because ShowMissionComplete turns this animation on, and only
		// OnNextMissionButtonClick turns it off again.
		missionCompleteAnimationGameObject.SetActive(false);

		menuButton.gameObject.SetActive(true);
		restartButton.gameObject.SetActive(true);
		nextMissionButton.gameObject.SetActive(false);

		gameOverCaptionLabelAnimator.gameObject.SetActive(true);
		gameOverScoreLabelText.gameObject.SetActive(true);
		gameOverScorePointsText.gameObject.SetActive(true);
		gameOverBestPointsText.gameObject.SetActive(true);

		missionEndMissionCaptionLabelAnimator.gameObject.SetActive(false);
		missionEndProgressLabelAnimator.gameObject.SetActive(false);
		missionEndCompleteLabelAnimator.gameObject.SetActive(false);
		missionEndFailedLabelAnimator.gameObject.SetActive(false);

		gameOverGameLogoUpLabelAnimator.AnimateTextLabel("EXTRA",10);
		gameOverGameLogoDownLabelAnimator.AnimateTextLabel("COLOR",10);

		gameOverCaptionLabelAnimator.AnimateTextLabel(RaldaraLanguageEngine.lgGameoverCaption[RaldaraLanguageEngine.currentLanguage],2);

		gameOverScoreLabelText.Text = RaldaraLanguageEngine.lgScore[RaldaraLanguageEngine.currentLanguage];

		gameOverScorePointsText.Text = RaldaraGameManager.refToGameManager.gameDataEngine.currentScore.ToString();
		gameOverBestPointsText.Text = RaldaraLanguageEngine.lgBest[RaldaraLanguageEngine.currentLanguage]+" "+RaldaraGameManager.refToGameManager.gameDataEngine.currentBest.ToString();

		ShowMenuButtonText();
		ShowRestartButtonText();

		CalculateLevelAndMoneyForEndless();

		RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx("keyVoiceGameOver",0);

	}

	/// <summary>
	/// Mirrors the success layout, but shows the failed label instead of the complete label and
	/// offers restart instead of next mission.
	/// </summary>
	private void ShowMissionFailed()
	{

		missionCompleteAnimationGameObject.SetActive(false);

		menuButton.gameObject.SetActive(true);
		restartButton.gameObject.SetActive(true);
		nextMissionButton.gameObject.SetActive(false);

		gameOverCaptionLabelAnimator.gameObject.SetActive(false);
		gameOverScoreLabelText.gameObject.SetActive(false);
		gameOverScorePointsText.gameObject.SetActive(false);
		gameOverBestPointsText.gameObject.SetActive(false);

		missionEndMissionCaptionLabelAnimator.gameObject.SetActive(true);
		missionEndProgressLabelAnimator.gameObject.SetActive(true);
		missionEndCompleteLabelAnimator.gameObject.SetActive(false);
		missionEndFailedLabelAnimator.gameObject.SetActive(true);

		// Fills the caption and progress labels, which were activated just above.
		ShowMissionEndTexts();

		ShowMenuButtonText();
		ShowRestartButtonText();

		missionEndFailedLabelAnimator.AnimateTextLabel(RaldaraLanguageEngine.lgFailed[RaldaraLanguageEngine.currentLanguage], 12);
		gameOverGameLogoUpLabelAnimator.AnimateTextLabel("EXTRA",10);
		gameOverGameLogoDownLabelAnimator.AnimateTextLabel("COLOR",10); 

		CalculateLevelAndMoneyForMissionFailed();

		RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx("keyMissionFailed",0);

	}

	/// <summary>
	/// Public success entry, called separately from ShowGameOver. The layout is built and rewards
	/// are settled first; then the completion animation is switched on and the sound chain is
	/// scheduled.
	/// </summary>
	public void ShowMissionComplete()
	{

		menuButton.gameObject.SetActive(true);
		restartButton.gameObject.SetActive(false);
		nextMissionButton.gameObject.SetActive(true);

		gameOverCaptionLabelAnimator.gameObject.SetActive(false);
		gameOverScoreLabelText.gameObject.SetActive(false);
		gameOverScorePointsText.gameObject.SetActive(false);
		gameOverBestPointsText.gameObject.SetActive(false);

		missionEndMissionCaptionLabelAnimator.gameObject.SetActive(true);
		missionEndProgressLabelAnimator.gameObject.SetActive(true);
		missionEndCompleteLabelAnimator.gameObject.SetActive(true);
		missionEndFailedLabelAnimator.gameObject.SetActive(false);

		ShowMissionEndTexts();

		ShowMenuButtonText();
		ShowNextMissionButtonText();

		missionEndCompleteLabelAnimator.AnimateTextLabel(RaldaraLanguageEngine.lgComplete[RaldaraLanguageEngine.currentLanguage], 12);
		gameOverGameLogoUpLabelAnimator.AnimateTextLabel("EXTRA",10);
		gameOverGameLogoDownLabelAnimator.AnimateTextLabel("COLOR",10);

		CalculateLevelAndMoneyForMissionSuccess();

		missionCompleteAnimationGameObject.SetActive(true);
		// String-based Invoke finds the method by name on this component, so renaming
		// PlayMissionCompleteMusic would stop the chain without a compile error.
		Invoke("PlayMissionCompleteMusic",0.2f);

	}

	/// <summary>
	/// Progress reads collected count over target; for example, 7 of 10 enemies gives "7/10".
	/// </summary>
	private void ShowMissionEndTexts()
	{
		missionEndMissionCaptionLabelAnimator.AnimateTextLabel(RaldaraLanguageEngine.lgMission[RaldaraLanguageEngine.currentLanguage]+" "+RaldaraGameManager.refToGameManager.currentMissionEngine.missionName, 8);
		missionEndProgressLabelAnimator.AnimateTextLabel(RaldaraGameManager.refToGameManager.gameDataEngine.currentCollectedEnemies +"/"+RaldaraGameManager.refToGameManager.currentMissionEngine.missionCollectTarget, 10);
	}

	private void ShowMenuButtonText()
	{
		menuButton.Text = RaldaraLanguageEngine.lgMenuButton[RaldaraLanguageEngine.currentLanguage];
	}

	private void ShowRestartButtonText()
	{
		restartButton.Text = RaldaraLanguageEngine.lgRestartButton[RaldaraLanguageEngine.currentLanguage];
	}

	private void ShowNextMissionButtonText()
	{
		nextMissionButton.Text = RaldaraLanguageEngine.lgNextMissionButton[RaldaraLanguageEngine.currentLanguage];
	}

	private void ShowLevelUpInfo()
	{
		Debug.Log("NEW LEVEL!!!");
	}

	/// <summary>
	/// Forwards to the container with isSelected true, so the hero gets the selected material.
	/// </summary>
	public void SetHeroInHeroesContainer(int heroID)
	{
		heroesContainer.ShowHero(heroID, true);
	}

	/// <summary>
	/// Hides the completion animation that ShowMissionComplete left active, then hands control to
	/// the game manager.
	/// </summary>
	public void OnNextMissionButtonClick()
	{
		missionCompleteAnimationGameObject.SetActive(false);
		RaldaraGameManager.refToGameManager.OnNextMissionClick();
	}

	/// <summary>
	/// Second step of the success chain: plays the completion sound, then schedules the voice line
	/// two seconds later.
	/// </summary>
	private void PlayMissionCompleteMusic()
	{
		// Drops any other pending call of this method. If ShowMissionComplete runs twice within
		// 0.2 seconds, the first call cancels the second, so only one sound plays.
		CancelInvoke("PlayMissionCompleteMusic");
		RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx("keyMissionComplete",0);
		Invoke("SayMotivatorOnMissionComplete", 2);
	}

	/// <summary>
	/// Plays one of eight voice lines chosen by the counter, then advances the counter with
	/// wrap-around. After 8 it becomes 9, which exceeds numOfMissionCompleteMotivators, so it
	/// resets to 1.
	/// </summary>
	private void SayMotivatorOnMissionComplete()
	{

		// Cancels any duplicate pending call, so one success plays one line and advances the
		// counter only once.
		CancelInvoke("SayMotivatorOnMissionComplete");

		if(currentMissionMotivatorNum == 1)
		{
			RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx("keyVoiceVeryNice",0);
		}
		if(currentMissionMotivatorNum == 2)
		{
			RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx("keyVoiceAwesome",0);
		}
		if(currentMissionMotivatorNum == 3)
		{
			RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx("keyVoiceThatWasNice",0);
		}
		if(currentMissionMotivatorNum == 4)
		{
			RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx("keyVoiceGoodJob",0);
		}
		if(currentMissionMotivatorNum == 5)
		{
			RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx("keyVoiceGreat",0);
		}
		if(currentMissionMotivatorNum == 6)
		{
			RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx("keyVoiceAmazing",0);
		}
		if(currentMissionMotivatorNum == 7)
		{
			RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx("keyVoiceCongratulations",0);
		}
		if(currentMissionMotivatorNum == 8)
		{
			RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx("keyVoicePerfect",0);
		}
		currentMissionMotivatorNum = currentMissionMotivatorNum + 1;
		if(currentMissionMotivatorNum > numOfMissionCompleteMotivators)
		{
			currentMissionMotivatorNum = 1;
		}

	}



}
