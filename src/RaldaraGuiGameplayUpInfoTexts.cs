/*
 * Shows the menu header, with level and percent on the left and credits on the right, and brings
 * its panel in or dismisses it.
 */
using UnityEngine;

public class RaldaraGuiGameplayUpInfoTexts : MonoBehaviour 
{
	public RaldaraTextLabelAnimator leftTextLabelAnimator;
	public RaldaraTextLabelAnimator rightTextLabelAnimator;
	public UIPanel menuGuiPanel;

	/// <summary>
	/// Reads stored values only. ShowMenu calls this after BringIn, so the texts refresh each time
	/// the menu opens.
	/// </summary>
	public void AnimateLeftAndRightTextAnimators()
	{
		int tmpLevel = RaldaraGameManager.refToGameManager.gameDataEngine.GetCurrentPlayerLevel();

		leftTextLabelAnimator.AnimateTextLabel(RaldaraLanguageEngine.lgLevel[RaldaraLanguageEngine.currentLanguage] +" "+RaldaraSimpleNumberFormater.FormatNumberForText(tmpLevel)+" "+ RaldaraGameManager.refToGameManager.gameDataEngine.GetCurrentLevelPercent()+"%",10);
		rightTextLabelAnimator.AnimateTextLabel("#"+RaldaraGameManager.refToGameManager.gameDataEngine.currentMoney.ToString(),10);
	}

	public void ShowMenu()
	{
		this.gameObject.SetActive (true);
		menuGuiPanel.BringIn ();
		AnimateLeftAndRightTextAnimators();
	}

	/// <summary>
	/// Only dismisses the panel and leaves the GameObject active, whereas ShowMenu also activates
	/// it.
	/// </summary>
	public void HideMenu()
	{
		menuGuiPanel.Dismiss ();
	}

}
