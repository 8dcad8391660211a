/*
 * Fills the top info bar. The left label shows the localized level word, the formatted player
 * level and the progress percent. The right label shows the current money with a "#" prefix. For
 * example, it can read "Level 12 45%" and "#300".
 */
using UnityEngine;

public class RaldaraGuiUpInfoTexts : MonoBehaviour
{

	#region Public Vars

	//-- refs
	public RaldaraTextLabelAnimator leftTextLabelAnimator;
	public RaldaraTextLabelAnimator rightTextLabelAnimator;
	public GameObject plusButtonGameObject;
	public GameObject backgroundGameObject;

	#endregion



	#region Methods
	public void AnimateLeftAndRightTextAnimators ()
	{
		int tmpLevel = RaldaraGameManager.refToGameManager.gameDataEngine.GetCurrentPlayerLevel ();
		leftTextLabelAnimator.AnimateTextLabel (RaldaraLanguageEngine.lgLevel [RaldaraLanguageEngine.currentLanguage] + " " + RaldaraSimpleNumberFormater.FormatNumberForText (tmpLevel) + " " + RaldaraGameManager.refToGameManager.gameDataEngine.GetCurrentLevelPercent () + "%", 10);
		rightTextLabelAnimator.AnimateTextLabel ("#" + RaldaraGameManager.refToGameManager.gameDataEngine.currentMoney.ToString (), 10);
	}
	#endregion
}
