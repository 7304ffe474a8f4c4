/*
 * Steps a saveable tutorial through its child TutorialSegment components in order. TutorialData
 * keeps the current index and whether that segment is active, and the game is saved on each
 * change. Each frame every segment is hidden first; then, unless the title screen is open, the
 * current segment is shown once its start check passes and stays shown while that check holds, and
 * its end check advances the index.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Tutorial : Saveable {

	public TutorialData tutorialData;
	public List<TutorialSegment> segments;
	public GameObject skipTutorialButton;

	private static List<Tutorial> allTutorials;

	public static List<Tutorial> AllTutorials () {
		if (allTutorials == null) {
			allTutorials = FindObjectsOfType<Tutorial>().ToList();
		}
		return allTutorials;
	}

	public static Tutorial Load (SaveData data) {
		// First throws when no tutorial has a matching objId; the list is cached on the first
		// call.
		Tutorial tutorial = AllTutorials().Where(x => x.objId == data.id).First();
		tutorial.LoadObj(data);
		return tutorial;
	}

	public override void LoadObj (SaveData data) {
		base.LoadObj(data);
		tutorialData = data as TutorialData;
		segments = GetComponentsInChildren<TutorialSegment>().ToList();
	}

	private void Update () {
		foreach (var segment in segments) {
			segment.active = false;
		}

		if (TitleScreenView.titleScreenView.IsOpen()) return;

		if (tutorialData.currentSegment < segments.Count) {
			TutorialSegment currentSegment = segments[tutorialData.currentSegment];

			if (tutorialData.currentSegmentActive == false) {
				if ((tutorialData.currentSegment < segments.Count) && currentSegment.CheckStart() ) {
					currentSegment.active = true;
					tutorialData.currentSegmentActive = true;
					SaveLoad.Save();
				}
			}

			if (tutorialData.currentSegmentActive == true) {
				currentSegment.active = currentSegment.CheckStart();
				if (currentSegment.CheckEnd()) {
					tutorialData.currentSegment ++;
					tutorialData.currentSegmentActive = false;
					currentSegment.active = false;
					SaveLoad.Save();
				}
			}
		}
	}

	public void Skip () {
		// Moving the index to the segment count ends the tutorial, because Update acts only on
		// indexes below it.
		tutorialData.currentSegment = segments.Count;
		tutorialData.currentSegmentActive = false;
		Clicker.SetClickThisFrame();
		SaveLoad.Save();
	}
}
