/*
 * Drives the hero selection screen. It pages the heroes array of the game manager's heroes engine
 * through a fixed set of hero boxes, shows page and unlocked-hero counters, and runs a
 * not-enough-money popup. ShowMenu opens on the page that holds the selected hero, then fills the
 * boxes, labels and captions. The arrow handlers and OnSelectedHeroChange redraw from the shared
 * currentPage. The popup's buttons hand off to the game manager for ads or purchases, and closing
 * the popup is delegated to a RaldaraGuiNoMoneyMenu.
 */
using UnityEngine;

public class RaldaraGuiHeroesMenu : MonoBehaviour
{

	public UIPanel menuPanel;

	public UIPanel noMoneyPanel;
	public RaldaraGuiNoMoneyMenu noMoneyMenu;

	//hero boxes
	public RaldaraGuiHeroesBox[] guiHeroesBoxesArray;

	//page counter
	[Header ("Page Counter Info")]
	public RaldaraTextLabelAnimator pageInfoTextLabelAnimator;
	/// <summary>
	/// One-based page number: page p shows heroes from (p-1)*boxCount onward, and the arrow
	/// handlers keep it between 1 and GetMaxPageNum.
	/// </summary>
	public int currentPage =1;

	//flags
	public bool backToGameOver;
	
	//labels
	public RaldaraTextLabelAnimator unlockedHeroesCounterTextAnimator;
	public RaldaraTextLabelAnimator heroesMenuCaptionTextAnimator;

	//no money panel labels
	public SpriteText noMoneyCaption1;
	public SpriteText noMoneyCaption2;
	public SpriteText noMoneyButton01Caption;
	public SpriteText noMoneyButton02Caption;
	public SpriteText noMoneyButton03Caption;
	
	//back button
	public RaldaraTextLabelAnimator backButtonTextAnimator;

	#region hero boxes:
	void ShowGuiHeroesBoxes()
	{
		// Offset of the first hero on this page; with 4 boxes on page 3 it is 8, so the boxes show
		// heroes 8 to 11.
		int tmpAddHeroesByPages=(currentPage-1)*guiHeroesBoxesArray.Length;
		for(int i=0;i<guiHeroesBoxesArray.Length;i++)
			{
				ShowGuiHeroBox(guiHeroesBoxesArray[i],i+tmpAddHeroesByPages);
			}
	}
	
	void ShowGuiHeroBox(RaldaraGuiHeroesBox heroBox,int heroIndex)
	{
		// Boxes past the end of the heroes array are hidden, so the last page can be only partly
		// filled.
		if(heroIndex<RaldaraGameManager.refToGameManager.heroesEngine.heroesArray.Length)
		{
			heroBox.ShowHeroesBox(RaldaraGameManager.refToGameManager.heroesEngine.heroesArray[heroIndex]);
		}
		else
		{
			heroBox.HideHeroBox();
		}
	}
	#endregion
	
	#region page counter
	int GetMaxPageNum()
	{
		// The float division before Ceil counts a partial last page; 10 heroes in 4 boxes gives
		// ceil(2.5) = 3 pages.
		return (int)Mathf.Ceil((float)RaldaraGameManager.refToGameManager.heroesEngine.heroesArray.Length/guiHeroesBoxesArray.Length);
	}
	
	void ShowCurrentPageInfo()
	{
		pageInfoTextLabelAnimator.AnimateTextLabel(currentPage.ToString()+" / "+GetMaxPageNum().ToString());
	}
	#endregion
	
	#region menu labels
	void ShowMenuCaptionAnimation()
	{
		heroesMenuCaptionTextAnimator.AnimateTextLabel(RaldaraLanguageEngine.lgHeroesMenuCaption[RaldaraLanguageEngine.currentLanguage]);
		backButtonTextAnimator.AnimateTextLabel(RaldaraLanguageEngine.lgTrophiesMenuBack[RaldaraLanguageEngine.currentLanguage]);
	}
	
	void ShowCurrentUnlockedHeroesCounter()
	{
		int heroesAll=RaldaraGameManager.refToGameManager.heroesEngine.heroesArray.Length;
		int heroesUnlocked=RaldaraGameManager.refToGameManager.heroesEngine.GetNumOFUnlockedHeroes();
															
		unlockedHeroesCounterTextAnimator.AnimateTextLabel("- - - - [ "+heroesUnlocked.ToString()+" / "+heroesAll.ToString()+" ] - - - -");
	}
	#endregion
	
	#region show menu
	int findPageWithCurrentSelectedHero()
	{
		int tmpPageWith=1;
																	
		// Page holding the selected hero by heroID; heroID 5 with 4 boxes gives 1 + 1 = page 2.
		// This only matches what ShowGuiHeroesBoxes draws if heroID equals the hero's position in
		// heroesArray.
		tmpPageWith+=(int)Mathf.Floor(RaldaraGameManager.refToGameManager.heroesEngine.selectedHero.heroID/guiHeroesBoxesArray.Length);
		return tmpPageWith;
	}
	public void ShowMenu()
	{
		currentPage=findPageWithCurrentSelectedHero();
		this.gameObject.SetActive(true);
		
		// Scale is zeroed before BringIn so that each opening starts from a collapsed panel.
		menuPanel.transform.localScale=new Vector3(0f,0f,1f);
		menuPanel.BringIn();
		
		ShowGuiHeroesBoxes();
		ShowCurrentPageInfo();
		ShowCurrentUnlockedHeroesCounter();
		ShowMenuCaptionAnimation();
		
		
		// Any popup left open from an earlier visit is switched off.
		DeactivateNoMoneyPanel();
		
		// Unity's Invoke calls SaySelectHero by name 0.3 s later, so renaming that method silently
		// breaks the voice line.
		Invoke("SaySelectHero",0.3f);
	}
	
	void SaySelectHero()
	{
		RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx("keyVoiceSelectHero");	
	}
	
	#endregion
	
	#region hide menu
	public void HideMenu()
	{
		menuPanel.Dismiss();
	}
	#endregion
	
	#region right/left arrow events
	public void OnPagesRightArrowClick()
	{	RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx("keyButton");	
		currentPage++;
		// Wraps past the last page back to page 1.
		if(currentPage>GetMaxPageNum())
		{
			currentPage=1;
		}
		ShowGuiHeroesBoxes();
		ShowCurrentPageInfo();
	}
	
	public void OnPagesLeftArrowClick()
	{	RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx("keyButton");	
		currentPage--;
		// Wraps below page 1 to the last page.
		if(currentPage<1)
		{
			currentPage=GetMaxPageNum();
		}
		ShowGuiHeroesBoxes();
		ShowCurrentPageInfo();
	}
	#endregion
	
	#region choice/buy hero
	public void OnSelectedHeroChange()
	{
		// Redraws the boxes and counters after a hero is chosen or bought, keeping the current
		// page.
		ShowGuiHeroesBoxes();
		ShowCurrentPageInfo();
		ShowCurrentUnlockedHeroesCounter();
	}
	#endregion
	
	#region no money panel events
	public void ShowNoMoneyPanel(int tmpMoneyDiff)
	{
		noMoneyPanel.BringIn();
		noMoneyPanel.gameObject.SetActive(true);
		
		noMoneyCaption1.Text=RaldaraLanguageEngine.lgNoMoneyCaption01[RaldaraLanguageEngine.currentLanguage];
		// tmpMoneyDiff is inserted between the two localized caption parts to show the shortfall.
		noMoneyCaption2.Text=RaldaraLanguageEngine.lgNoMoneyCaption02Part01[RaldaraLanguageEngine.currentLanguage]+tmpMoneyDiff+RaldaraLanguageEngine.lgNoMoneyCaption02Part02[RaldaraLanguageEngine.currentLanguage];
		
		noMoneyButton01Caption.Text=RaldaraLanguageEngine.lgNoMoneyButton02Caption[RaldaraLanguageEngine.currentLanguage];
		noMoneyButton02Caption.Text=RaldaraLanguageEngine.lgNoMoneyButton01Caption[RaldaraLanguageEngine.currentLanguage];
		noMoneyButton03Caption.Text=RaldaraLanguageEngine.lgNoMoneyButton03Caption[RaldaraLanguageEngine.currentLanguage];
		
		// The rewarded-ad button is visible only when an ad is ready for the NEUTRAL placement.
		if(!FGLEnhance.IsRewardedAdReady("NEUTRAL"))	noMoneyButton02Caption.gameObject.SetActive(false);	else	noMoneyButton02Caption.gameObject.SetActive(true);
	

		// The purchase button appears only once the purchaser engine reports it is initialized.
		if(RaldaraGameManager.refToGameManager.purchaserEngine.IsInitialized())	noMoneyButton01Caption.gameObject.SetActive(true);	else	noMoneyButton01Caption.gameObject.SetActive(false);
		
	}
	
	public void HideNoMoneyPanel()
	{
		// Closing is delegated to the no-money menu, which also plays the click sound and may
		// resume the continue menu, depending on its own state.
		noMoneyMenu.HideNoMoneyPanel();
	}
	
	public void DeactivateNoMoneyPanel()
	{
		noMoneyPanel.gameObject.SetActive(false);
	}
	
	public void OnGetFreeMoneyButtonClick()
	{
		RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx("keyButton");
		
		 RaldaraGameManager.refToGameManager.RaldaraShowRewardedAdForFreeMoney();

		// The popup is closed as soon as the ad request call returns.
		HideNoMoneyPanel();
		
				
	}
	
	public void OnBuyMoreMoneyButtonClick()
	{
		RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx("keyButton");
		
		RaldaraGameManager.refToGameManager.ShowBuyMoreMoneyMenuFromInfoMenu();
		
		// The panel is switched off directly, with no Dismiss transition, while the buy menu takes
		// over.
		noMoneyPanel.gameObject.SetActive(false);
		
	}
	#endregion
}
