using UnityEngine;
using System.Text;

public class RaldaraTextLabelAnimator : MonoBehaviour
{
	public SpriteText targetSpriteText;
	private string[] animatorCharsArray = new string[]{ " ", "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "!", "@", "#", "$", "%", "&", "*" };
	private string targetText;
	private int currRandom;
	// Made here, not in Awake: labels are animated while inactive, before any Awake has run.
	private System.Text.StringBuilder sb = new System.Text.StringBuilder ();
	private int numOfRandoms = 10;
	private float animTime = 0.1f;

	public void AnimateTextLabel(string textToAnimate, int numOfRandomsParam = 10)
	{
		numOfRandoms = numOfRandomsParam;
		targetText = textToAnimate;
		currRandom = 0;

		// A repeated call restarts the run instead of stacking a second repeating timer.
		CancelInvoke ();
		InvokeRepeating ("DoTextAnim", 0f, animTime);
	}

	void DoTextAnim()
	{
		if (numOfRandoms > 0) 
		{
			int targetLength = targetText.Length;
			sb.Length = 0;
			for (int i = 0; i < targetLength; i++) 
			{
				int randomCharIndex = Random.Range (0, animatorCharsArray.Length);
				sb.Append(animatorCharsArray [randomCharIndex]);
			}
			targetSpriteText.Text = sb.ToString ();
		}
		currRandom++;
		if(currRandom >= numOfRandoms)
		{
			CancelInvoke();
			// The final text lands one step after the last scramble.
			Invoke("AnimComplete", animTime);
		}
	}

	void AnimComplete()
	{
		targetSpriteText.Text = targetText;
	}

	public void ChangeTextColor(Color newColor)
	{
		targetSpriteText.Color = newColor;
	}
}
