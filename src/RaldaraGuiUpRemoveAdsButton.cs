/*
 * Shows or hides an animated remove-ads button. A click on it starts the remove-ads purchase
 * through the game manager's purchaser engine.
 */
using UnityEngine;

public class RaldaraGuiUpRemoveAdsButton : MonoBehaviour
{

	#region Public Vars

	//-- refs
	public RaldaraTextLabelAnimator buttonTextLabelAnimator;
	public UIPanel thisUIPanel;

	#endregion


	#region Methods
	public void ShowButton ()
	{
		gameObject.SetActive (true);
		buttonTextLabelAnimator.AnimateTextLabel (RaldaraLanguageEngine.lgRemoveAdsButtonCaption [RaldaraLanguageEngine.currentLanguage], 6);
		thisUIPanel.BringIn ();
	}


	public void HideButton ()
	{
		thisUIPanel.Dismiss ();
	}


	public void OnRemoveAdsClick ()
	{
		// A click while purchasing is not initialized does nothing: no sound plays and the button
		// stays visible. Otherwise the purchase starts and the button is dismissed.
		if (RaldaraGameManager.refToGameManager.purchaserEngine.IsInitialized ()) {
			RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx ("keyButton");
			RaldaraGameManager.refToGameManager.purchaserEngine.BuyRemoveAds01 ();
			HideButton ();
		}
	}
	#endregion
}
