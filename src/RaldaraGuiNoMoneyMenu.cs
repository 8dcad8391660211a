/*
 * Shows the not-enough-money popup for the continue flow and resumes the continue menu when it
 * closes. noMoneyMenuState records that the popup was opened from the continue menu. In that state
 * HideNoMoneyPanel dismisses the panel and schedules ResumeContinueMenu 1 s later, which
 * reactivates the continue menu, restarts its counter and resets the state.
 */
using UnityEngine;

public class RaldaraGuiNoMoneyMenu : MonoBehaviour {

	public UIPanel noMoneyPanel;

	[Header ("noMoneyPanel texts:")]
	//no money panel labels
	public SpriteText noMoneyCaption1;
	public SpriteText noMoneyCaption2;
	public SpriteText noMoneyButton01Caption;
	public SpriteText noMoneyButton02Caption;
	public SpriteText noMoneyButton03Caption;
		
	
	private RaldaraGuiNoMoneyMenuState noMoneyMenuState;
	
	public void ShowNoMoneyPanelForContinueMenu(int tmpMoneyDiff)
	{
		noMoneyPanel.BringIn();
		noMoneyPanel.gameObject.SetActive(true);
		
		noMoneyCaption1.Text=RaldaraLanguageEngine.lgNoMoneyContinueCaption01[RaldaraLanguageEngine.currentLanguage];
		noMoneyCaption2.Text=RaldaraLanguageEngine.lgNoMoneyCaption02Part01[RaldaraLanguageEngine.currentLanguage]+tmpMoneyDiff+RaldaraLanguageEngine.lgNoMoneyCaption02Part02[RaldaraLanguageEngine.currentLanguage];
		
		noMoneyButton01Caption.Text=RaldaraLanguageEngine.lgNoMoneyButton02Caption[RaldaraLanguageEngine.currentLanguage];
		noMoneyButton02Caption.Text=RaldaraLanguageEngine.lgNoMoneyButton01Caption[RaldaraLanguageEngine.currentLanguage];
		noMoneyButton03Caption.Text=RaldaraLanguageEngine.lgNoMoneyButton03Caption[RaldaraLanguageEngine.currentLanguage];
		
		// The ad button shows only when a rewarded ad is ready, and the purchase button only once
		// the purchaser engine is initialized.
		if(!FGLEnhance.IsRewardedAdReady("NEUTRAL"))	noMoneyButton02Caption.gameObject.SetActive(false);	else	noMoneyButton02Caption.gameObject.SetActive(true);
		

		if(RaldaraGameManager.refToGameManager.purchaserEngine.IsInitialized())	noMoneyButton01Caption.gameObject.SetActive(true);	else	noMoneyButton01Caption.gameObject.SetActive(false);		
		
		noMoneyMenuState=RaldaraGuiNoMoneyMenuState.Continue;
	}
	
	public void HideNoMoneyPanel()
	{
		RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx("keyButton");
		
		// Dismiss is requested only while the panel is active in the hierarchy.
		if(noMoneyPanel.gameObject.activeInHierarchy)
		{
			noMoneyPanel.Dismiss();
		}
		
		if(noMoneyMenuState==RaldaraGuiNoMoneyMenuState.Continue)
		{
			Invoke("ResumeContinueMenu",1f);
		}
		else
		{
			noMoneyMenuState=RaldaraGuiNoMoneyMenuState.Normal;
		}	
	}
	
	public void ResumeContinueMenu()
	{
		// Checking the state again means a later call does nothing once the state has been reset.
		if(noMoneyMenuState==RaldaraGuiNoMoneyMenuState.Continue)
		{
			// CancelInvoke with no arguments cancels every pending Invoke on this component,
			// including any extra queued ResumeContinueMenu.
			CancelInvoke();
			
			RaldaraGameManager.refToGameManager.guiContinueMenu.gameObject.SetActive(true);
			RaldaraGameManager.refToGameManager.guiContinueMenu.ResumeContinueCounter();
			noMoneyMenuState=RaldaraGuiNoMoneyMenuState.Normal;
		}
	}
	
	public void DeactivateNoMoneyPanel()
	{
		noMoneyPanel.gameObject.SetActive(false);
	}

}
