/*
 * Represents one mission package on the missions menu. It counts the package's total and completed
 * missions, shows the title with a done/total counter, and on click asks the owning missions menu
 * to open that package's detail view. The missions menu later reads these counts for its details
 * counter, so ShowBox must have run first.
 */
using UnityEngine;

public class RaldaraGuiMissionBox : MonoBehaviour {

	public RaldaraGuiMissionsMenu missionsMenu;
	
	public UIPanel missionBoxPanel;
	public UIPanel arrowPanel;
	public RaldaraTextLabelAnimator missionTitleLabelAnimator;
	public RaldaraTextLabelAnimator missionCompleteCounter;
	
	public string missionTitleLgKey;
	public RaldaraMissionPackage missionPackage;
	
	public int numOfMissionsInPackage;
	public int numOfCompletedMissions;
	
	public void ShowBox()
	{
		CallcutlateTotalAndCompletedMissions();
		
		missionTitleLabelAnimator.AnimateTextLabel(RaldaraLanguageEngine.GetLanguageTextByKey(missionTitleLgKey),6);
		missionCompleteCounter.AnimateTextLabel(numOfCompletedMissions.ToString()+"/"+numOfMissionsInPackage,6);
		
		missionBoxPanel.transform.localScale=new Vector3(0f,0f,1f);
		
		missionBoxPanel.BringIn();
		arrowPanel.BringIn();
		
	}
	
	public void HideBox()
	{
		missionBoxPanel.Dismiss();
	}
	
	public void CallcutlateTotalAndCompletedMissions()
	{
		numOfMissionsInPackage=0;
		numOfCompletedMissions=0;
		
		// Every entry counts toward the total and completed ones also count toward
		// numOfCompletedMissions, so an empty package shows 0/0.
		for(int i=0;i<missionPackage.missionsArray.Length;i++)
		{
			numOfMissionsInPackage++;
			
			if(missionPackage.missionsArray[i].wasCompleted)
			{
				numOfCompletedMissions++;
			}
		}
	}
	
	public void OnMissionBoxCLick()
	{
		
		RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx("keyButton");
		
		missionsMenu.ShowMissionBoxes(this);
	}

}
