/*
 * Scrambles a TextMeshPro label and then shows its real text. AnimateTextLabel starts DoTextAnim
 * repeating every animTime; each tick fills the label with random symbols, and after numOfRandoms
 * ticks AnimComplete sets the target string.
 */
using UnityEngine;
using TMPro;
using System.Text;

public class RaldaraTextMeshProTextAnimator : MonoBehaviour
{
	public TMPro.TextMeshPro targetTextMesh;
	private string[] animatorCharsArray = new string[]{ " ", "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "!", "@", "#", "$", "%", "&", "*" };
	private string targetText;
	private int currRandom;
	private System.Text.StringBuilder sb;
	private int numOfRandoms = 10;
	private float animTime = 0.1f;

	void Awake()
	{
		sb = new System.Text.StringBuilder ();
	}

	public void AnimateTextLabel(string textToAnimate, int numOfRandomsParam = 10)
	{
		numOfRandoms = numOfRandomsParam;
		targetText = textToAnimate;
		currRandom = 0;

		// Stops any earlier animation so that two never run on this label at once.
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
			targetTextMesh.SetText (sb);
		}
		currRandom++;
		// With 10 ticks starting at 0s, the last scramble shows at 0.9s and the real text at 1.0s;
		// a count of zero or less skips scrambling.
		if(currRandom >= numOfRandoms)
		{
			CancelInvoke();
			Invoke("AnimComplete", animTime);
		}
	}

	void AnimComplete()
	{
		targetTextMesh.SetText(targetText);
	}
}
