/*
 * Each frame shows or hides the bar and scales the fill's x to the progress, doing nothing while
 * the subclass's required object is null.
 */
using UnityEngine;

public abstract class ProgressBar : MonoBehaviour {

	public GameObject bar;
	public Transform fill;

	protected abstract float GetProgress ();
	protected abstract object CantBeNull ();
	protected abstract bool GetActive ();

	private void Update () {
		if (CantBeNull() == null) {
			return;
		}
		bar.SetActive(GetActive());
		if (bar.activeSelf) {
			fill.localScale = new Vector3(GetProgress(), 1f, 1f);
		}
	}
}
