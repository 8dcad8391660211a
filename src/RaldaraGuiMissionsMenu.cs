/*
 * Runs the missions screen in two views. The overview lists every mission package box with a
 * global completion counter, and the detail view pages one package's missions through a fixed set
 * of detail boxes. A package box click calls ShowMissionBoxes, which hides the package boxes,
 * picks the opening page and fills the detail boxes 0.4 s later; the arrows then wrap
 * currentDetailsPage. isInMissionPackageDetailsView decides whether Back returns to the overview
 * or to the main menu. The delayed steps use Invoke by method name.
 */
using UnityEngine;

public class RaldaraGuiMissionsMenu : MonoBehaviour {

	public UIPanel menuPanel;
	public UIPanel backButtonMenuPannel;
	
	public UIPanel detailsPagesPanel;
	public RaldaraTextLabelAnimator missionsMenuCaptionTextAnimator;
	public RaldaraTextLabelAnimator missionsAllCaunterTextAnimator;
	public RaldaraGuiMissionBox[] missionBoxesArray;
	public RaldaraGuiMissionDetailBox[] missionDetailsBoxesArray;
	
	[Header ("Page Counter Info")]
	public RaldaraTextLabelAnimator pageInfoTextLabelAnimator;
	
	//flag
	[Header("(empty at start)")]
	public RaldaraGuiMissionBox selectedMissionBox;
	private bool isInMissionPackageDetailsView;
	
	private int numOfCompletedMissions;
	private int numOfMissions;
	
	/// <summary>
	/// One-based page in the detail view, kept between 1 and numOfDetailsPages.
	/// </summary>
	private int currentDetailsPage;
	private int numOfDetailsPages;
	
	
	
	public void ShowMenu()
	{
		//turn off stuff
		detailsPagesPanel.gameObject.SetActive(false);
		
		isInMissionPackageDetailsView=false;
		
		// Detail boxes are deactivated so that none linger from a previous detail view.
		HideAllDetailsBoxes();
		
		this.gameObject.SetActive(true);
		
		menuPanel.transform.localScale=new Vector3(0f,0f,1f);
		
		menuPanel.BringIn();

		for(int i=0;i<missionBoxesArray.Length;i++)
		{
			missionBoxesArray[i].ShowBox();
		}
		
		missionsMenuCaptionTextAnimator.AnimateTextLabel(RaldaraLanguageEngine.lgMissionsMenuCaption[RaldaraLanguageEngine.currentLanguage]);

		AnimateUpperMissionsCounter();
		
		Invoke("SaySelectMission",0.3f);	
	}
	
	void SaySelectMission()
	{
		RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx("keyVoiceSelectMission");	
	}
	
	void CountMissionsAndCompletes()
	{
		numOfMissions=0;
		numOfCompletedMissions=0;
		// Sums over every package, unlike the per-package counts held by each mission box.
		for(int i=0;i<missionBoxesArray.Length;i++)
		{
			
			for(int j=0;j<missionBoxesArray[i].missionPackage.missionsArray.Length;j++)
			{
				numOfMissions++;
				
				if(missionBoxesArray[i].missionPackage.missionsArray[j].wasCompleted)
				{
					numOfCompletedMissions++;
				}
			}
		}
	}

	void AnimateUpperMissionsCounter()
	{
		CountMissionsAndCompletes();
		missionsAllCaunterTextAnimator.AnimateTextLabel("- - - - [ "+numOfCompletedMissions.ToString()+" / "+numOfMissions.ToString()+" ] - - - -");
	}
	
	void AnimateUpperMissionsCounerInDetailsView()
	{
		// Uses the counts the selected box computed in its last ShowBox call.
		missionsAllCaunterTextAnimator.AnimateTextLabel("- - - - [ "+selectedMissionBox.numOfCompletedMissions.ToString()+" / "+selectedMissionBox.numOfMissionsInPackage.ToString()+" ] - - - -");	
	}
	
	#region hide menu
	public void HideMenu()
	{
		menuPanel.Dismiss();
	}
	#endregion
	
	
	#region call menu in detail view
	public void ShowMissionBoxes(RaldaraGuiMissionBox newSelectedMissionBox)
	{
		backButtonMenuPannel.Dismiss();
		selectedMissionBox=newSelectedMissionBox;
		
		for(int i=0;i<missionBoxesArray.Length;i++)
		{
			missionBoxesArray[i].HideBox();
		}
		
		isInMissionPackageDetailsView=true;
		missionsMenuCaptionTextAnimator.AnimateTextLabel(RaldaraLanguageEngine.GetLanguageTextByKey(selectedMissionBox.missionTitleLgKey),8);
		SayMissionName(selectedMissionBox.missionTitleLgKey);
		
		AnimateUpperMissionsCounerInDetailsView();
		
		// Opens on the page with the first uncompleted mission; with 3 completed and 4 boxes per
		// page, index 3 lands on page 1, and index 4 on page 2. With all completed, the last page.
		currentDetailsPage=1+Mathf.Min(FindLastUnlockedIndex(),selectedMissionBox.missionPackage.missionsArray.Length-1)/missionDetailsBoxesArray.Length;
		
		CountDetailsPages();
		
		// Filling the detail boxes is deferred 0.4 s, after the package boxes have been told to
		// hide.
		Invoke("ShowMissionsBoxesStep2",0.4f);
	}
	
	void SayMissionName(string missionNameLgKey)
	{
		if(missionNameLgKey=="lgMissionTitleRain")
		{
			RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx("keyVoiceRain");
		}
		
		if(missionNameLgKey=="lgMissionTitleColors")
		{
			RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx("keyVoiceColors");
		}
		
		if(missionNameLgKey=="lgMissionTitleGlitch")
		{
			RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx("keyVoiceGlitch");
		}
	}
	
	void CountDetailsPages()
	{
		numOfDetailsPages=1;
		if(selectedMissionBox!=null)
		{
			 // Integer ceiling of missions per page: 9 missions with 4 boxes gives 1 + 8/4 = 3 and
			 // 8 missions gives 1 + 7/4 = 2. An empty package gives 1, since -1/4 truncates to 0.
			 numOfDetailsPages = 1+(selectedMissionBox.missionPackage.missionsArray.Length-1)/missionDetailsBoxesArray.Length;
		}
	}
	
	void ShowDetailsPageNum()
	{
		pageInfoTextLabelAnimator.AnimateTextLabel(currentDetailsPage.ToString()+"/"+numOfDetailsPages.ToString());
	}
	
	void ShowMissionsBoxesStep2()
	{
		ShowOrHideDetailsBoxes();
		backButtonMenuPannel.BringIn();
		
		// The page arrows and counter appear only when the package needs more than one page.
		if(numOfDetailsPages>1)
		{
			detailsPagesPanel.gameObject.SetActive(true);
			detailsPagesPanel.BringIn();
			
			ShowDetailsPageNum();
		}
	}
		
	
	
	/// <summary>
	/// Returns how many missions are complete in an unbroken run from the start, which is the index
	/// of the first uncompleted one; [done, done, open, done] gives 2. If all are done it returns
	/// the length, which matches no box, so none is marked selected.
	/// </summary>
	int FindLastUnlockedIndex()
	{
		int result=0;
		
		for(int i=0;i<selectedMissionBox.missionPackage.missionsArray.Length;i++)
		{
			if(selectedMissionBox.missionPackage.missionsArray[i].wasCompleted)
			{
				result++;	
			}
			else
			{
				return result;	
			}
		}
		
		return result;
	}
	
	void ShowOrHideDetailsBoxes()
	{
		// Offset of this page's first mission; page 2 with 4 boxes maps the boxes to missions 4 to
		// 7.
		int tmpaAddMissions=(currentDetailsPage-1)*missionDetailsBoxesArray.Length;
		
		int lastUnlocked=FindLastUnlockedIndex();
		
		for(int i=0;i<missionDetailsBoxesArray.Length;i++)
		{
			// Slots past the package's end are switched off on a partial last page.
			if(tmpaAddMissions+i>=selectedMissionBox.missionPackage.missionsArray.Length)
			{
				missionDetailsBoxesArray[i].gameObject.SetActive(false);
			}
			else if(lastUnlocked==(tmpaAddMissions+i))
			{
				missionDetailsBoxesArray[i].ShowDetailBox(selectedMissionBox.missionPackage.missionsArray[tmpaAddMissions+i],true);
			}
			else
			{
				missionDetailsBoxesArray[i].ShowDetailBox(selectedMissionBox.missionPackage.missionsArray[tmpaAddMissions+i],false);
			}
		}	
	}
	
	void HideAllDetailsBoxes()
	{
		for(int i=0;i<missionDetailsBoxesArray.Length;i++)
		{
			missionDetailsBoxesArray[i].gameObject.SetActive(false);
		}	
	}
	
	#region on back button events
	public void OnBackButtonClick()
	{
		RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx("keyButton");
		
		if(isInMissionPackageDetailsView)
		{
			// Going back to the overview rebuilds it through ShowMenu, which recounts every
			// package.
			HideDetailsView();
			ShowMenu();
		}
		else
		{
			RaldaraGameManager.refToGameManager.BackToMainMenuFromMissionsMenu();
		}
	}
	#endregion
	
	public void HideDetailsView()
	{
		RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx("keyButton");
		
		for(int i=0;i<missionDetailsBoxesArray.Length;i++)
		{
			missionDetailsBoxesArray[i].HideDetailBox();
		}
		backButtonMenuPannel.Dismiss();
		detailsPagesPanel.Dismiss();
		
		// The back button is brought back in 1 s later.
		Invoke("ShowBackButton",1f);

	}
	
	void ShowBackButton()
	{
		backButtonMenuPannel.BringIn();
	}
	#endregion
	
	public void OnPagesRightArrowClick()
	{
		RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx("keyButton");
		
		currentDetailsPage++;
		if(currentDetailsPage>numOfDetailsPages)
		{
			currentDetailsPage=1;
		}
		ShowOrHideDetailsBoxes();
		
		ShowDetailsPageNum();
	}
	
	public void OnPagesLeftArrowClick()
	{
		RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx("keyButton");
		
		currentDetailsPage--;
		if(currentDetailsPage<1)
		{
			currentDetailsPage=numOfDetailsPages;
		}
		ShowOrHideDetailsBoxes();
		
		ShowDetailsPageNum();
	}
}
