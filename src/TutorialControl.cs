/*
 * On Start, gathers the child Tutorial components; each frame it rebuilds the static list of those
 * whose current segment is active.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class TutorialControl : MonoBehaviour {

	public static Tutorial currentTutorial;

	public static List<Tutorial> tutorials;
	public static List<Tutorial> activeTutorials;

	private void Start () {
		tutorials = GetComponentsInChildren<Tutorial>().ToList();
	}

	private void Update () {
		activeTutorials = tutorials.Where(x => x.tutorialData.currentSegmentActive).ToList();
	}
}
