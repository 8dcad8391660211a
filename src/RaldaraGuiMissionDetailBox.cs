/*
 * Shows a single mission inside a package's detail view in one of three states: completed,
 * selected (the next one to play) or locked.
 */
using UnityEngine;

public class RaldaraGuiMissionDetailBox : MonoBehaviour {

	public RaldaraTextLabelAnimator missionCaptionTextAnimator;
	public UIPanel boxPanel;
	
	public GameObject frameLocked;
	public GameObject frameCompleted;
	public GameObject frameSelected;
	
	public bool isThisBoxUnlocked;
	
	[Header("(empty at start)")]
	public RaldaraMissionEngine currentMissionEngineInBox;
	
	public void ShowDetailBox(RaldaraMissionEngine newMissionEngineForBox,bool isSelected=false)
	{
		currentMissionEngineInBox=newMissionEngineForBox;
		missionCaptionTextAnimator.AnimateTextLabel(newMissionEngineForBox.missionName);
		
		// The flags, frames and caption alpha are reset first because the same box is reused for
		// different missions as pages change.
		isThisBoxUnlocked=false;
		
	
		frameSelected.SetActive(false);
		frameLocked.SetActive(false);
		frameCompleted.SetActive(false);
		missionCaptionTextAnimator.targetSpriteText.color.a=1f;
		
		// Completed missions stay playable, the selected one is the next to play, and every other
		// mission is locked and dimmed to alpha 0.1.
		if(newMissionEngineForBox.wasCompleted)
		{
			frameCompleted.SetActive(true);
			
			isThisBoxUnlocked=true;
		}
		else if(isSelected)
		{
			MakeDetailBoxSelected();
		}
		else
		{
			frameLocked.SetActive(true);
						
			missionCaptionTextAnimator.targetSpriteText.color.a=0.1f;
		}
		
		boxPanel.gameObject.SetActive(true);
		boxPanel.BringIn();
	}
	
	void MakeDetailBoxSelected()
	{
		frameSelected.SetActive(true);
		frameLocked.SetActive(false);
		
		isThisBoxUnlocked=true;
	}
	
	public void HideDetailBox()
	{
		boxPanel.Dismiss();
	}
	
	public void OnDetailBoxClick()
	{
		// Clicks on a locked box are ignored, so only completed or selected missions start.
		if(isThisBoxUnlocked)
		{
			RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx("keyButton");
		
			RaldaraGameManager.refToGameManager.RunMissionFromMissionMenu(currentMissionEngineInBox);
		}
	}
}
