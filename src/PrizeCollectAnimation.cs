/*
 * Moves a prize object from startPosition to endPosition over duration seconds and then destroys
 * it; the leaf and blossom counts are only stored here.
 */
using System.Collections;
using UnityEngine;

public class PrizeCollectAnimation : MonoBehaviour {

	public int leaves;
	public int blossoms;
	public Vector3 startPosition;
	public Vector3 endPosition;
	public float duration = 1f;

	public void AssignPrizes (int _leaves, int _blossoms) {
		leaves = _leaves;
		blossoms = _blossoms;
	}

	public void StartCollectAnimation () {
		StartCoroutine(Collect());
	}

	private IEnumerator Collect () {
		for (float t = 0; t < duration; t += Time.deltaTime) {
			// t / duration runs from 0 toward 1; with a duration of 1 and frames of 0.1 s, the
			// sixth frame puts the object halfway.
			transform.position = Vector3.Lerp(startPosition, endPosition, t / duration);
			yield return null;
		}
		Destroy(gameObject);
	}
}
