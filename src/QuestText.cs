/*
 * Shows one quest line on a to-do list. It keeps the plain text and a claimed flag, and shows the
 * text struck through with rich-text s tags once claimed. Crossout claims the line after a delay,
 * and FadeOut dips and restores the alpha.
 */
using System.Collections;
using UnityEngine;
using TMPro;

public class QuestText : MonoBehaviour {

	public TMP_Text txt;
	public string baseText;

	private bool claimed;

	public void SetText (string text) {
		baseText = text;
		ShowText();
	}

	public void SetClaimed (bool _claimed) {
		claimed = _claimed;
		ShowText();
	}

	private void ShowText () {
		txt.text = claimed ? "<s>" + baseText + "</s>" : baseText;
	}

	public void StartCrossoutAnimation (float seconds) {
		StartCoroutine(Crossout(seconds));
	}

	public void StartFadeOutAnimation (float seconds) {
		StartCoroutine(FadeOut(seconds));
	}

	private IEnumerator Crossout (float seconds) {
		yield return new WaitForSeconds(seconds);
		SetClaimed(true);
	}

	/// <summary>
	/// Fades out over the first half and back in over the second.
	/// </summary>
	private IEnumerator FadeOut (float seconds) {
		for (float t = 0; t < seconds; t += Time.deltaTime) {
			// With seconds = 2, alpha is 1 at t = 0, 0.5 at t = 0.5, 0 at t = 1 and 0.5 again at t
			// = 1.5.
			txt.alpha = Mathf.Abs(1f - 2f * t / seconds);
			yield return null;
		}
		// The loop stops before t reaches seconds, so alpha is set fully back to 1.
		txt.alpha = 1f;
	}
}
