using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TodoList : Furniture {

	public List<QuestText> questVisuals;
	public List<QuestText> storyQuestVisuals;
	public GameObject blossomPrizeAnimationPrefab;
	public GameObject storyQuestParent;

	private Vector3 storyQuestParentDefaultY;

	public RandomAudioClip scribbleAudio;

	public static TodoList todoList;

	public float questMargin = 1;

	private bool claimInProgress = false;
	private bool replaceInProgress = false;
	private bool storyQuestChangeInProgress = false;

	/// <summary>
	/// Durations are in seconds: a claim's crossout lasts 0.75 and a replacement's fade lasts 1.5,
	/// with the text swapped at its midpoint.
	/// </summary>
	private float claimQuestAnimationDuration = 0.75f;
	private float replaceQuestAnimationDuration = 1.5f;
	private float replaceQuestAnimationStartTime = -10;

	protected override void Awake () {
		base.Awake();
	}

	protected override void OnEnable () {
		base.OnEnable();
		todoList = this;
	}

	protected override void OnDisable () {
		base.OnDisable();
		todoList = null;
	}

	public override void LoadObj (SaveData data) {
		// Sets each quest line's text and crossed-out state from the active quests; the third
		// story line is fixed text.
		for (int i = 0; i < QuestControl.maxActiveQuests; i ++) {
			questVisuals[i].SetClaimed(QuestControl.CompleteAndClaimedQuest(QuestControl.questControl.activeQuests[i].id));
			questVisuals[i].SetText(QuestControl.questControl.activeQuests[i].GetDescription());
		}
		for (int i = 0; i < 2; i ++) {
			storyQuestVisuals[i].SetText(Quest.GetStoryQuest(i == 0));
		}
		storyQuestVisuals[2].SetText("• only drink <u>socially</u>");
		UpdateQuests();
		base.LoadObj(data);
	}

	public override void FocusableUpdate () {
		base.FocusableUpdate();
		UpdateQuests();
	}

	private void UpdateQuests () {
		// Claims and replacements start only while this object is the focus, no pop-up is open,
		// more than a second has passed since the reveal, and no claim is running.
		if (FocusController.viewFocus == this && !ViewControl.viewControl.APopUpIsOpen() && Time.time > FurnitureView.furnitureView.revealTime + 1.0f && !claimInProgress) {
			int i;
			for (i = 0; i < QuestControl.maxActiveQuests; i ++) {
				if (QuestControl.CompleteAndUnclaimedQuest(QuestControl.questControl.activeQuests[i].id)) {
					// Only the first complete, unclaimed quest is claimed per call. StartCoroutine
					// runs ClaimQuest up to its first yield at once, so claimInProgress is already
					// true below and no replacement starts in the same call.
					StartCoroutine(ClaimQuest(i));
					break;
				}
			}
			int replaceIndex;
			if (!claimInProgress && !replaceInProgress && QuestControl.questControl.NewQuestAvailable(out replaceIndex)) {
				StartCoroutine(ReplaceQuest(replaceIndex));
			}
		}

		// Each line sits below the previous one by its rendered height times its world y scale,
		// plus questMargin: y 5, height 2, scale 0.5 and margin 1 give y 3.
		questVisuals[1].transform.position = new Vector3(
			questVisuals[0].transform.position.x, 
			questVisuals[0].transform.position.y - questVisuals[0].txt.renderedHeight * questVisuals[0].transform.lossyScale.y - questMargin, 
			questVisuals[0].transform.position.z
		);
		questVisuals[2].transform.position = new Vector3(
			questVisuals[1].transform.position.x, 
			questVisuals[1].transform.position.y - questVisuals[1].txt.renderedHeight * questVisuals[1].transform.lossyScale.y - questMargin, 
			questVisuals[1].transform.position.z
		);

		// The flag is tested only once, so both story lines can start changing in the same call.
		if (!storyQuestChangeInProgress) {
			if (storyQuestVisuals[0].baseText != Quest.GetStoryQuest(true)) {
				StartCoroutine(ChangeStoryQuest(0));
			}
			if (storyQuestVisuals[1].baseText != Quest.GetStoryQuest(false)) {
				StartCoroutine(ChangeStoryQuest(1));
			}
		}
		storyQuestVisuals[1].transform.position = new Vector3(
			storyQuestVisuals[0].transform.position.x, 
			storyQuestVisuals[0].transform.position.y - storyQuestVisuals[0].txt.renderedHeight * storyQuestVisuals[0].transform.lossyScale.y - questMargin, 
			storyQuestVisuals[0].transform.position.z
		);
		storyQuestVisuals[2].transform.position = new Vector3(
			storyQuestVisuals[1].transform.position.x, 
			storyQuestVisuals[1].transform.position.y - storyQuestVisuals[1].txt.renderedHeight * storyQuestVisuals[1].transform.lossyScale.y - questMargin, 
			storyQuestVisuals[1].transform.position.z
		);
	}

	public override Focusable.status GetStatus (out string text, out bool noShow) {
		text = "";
		noShow = false;
		// A notification shows while any quest is complete but unclaimed.
		if (QuestControl.ThereAreCompleteAndUnclaimedQuests()) {
			return Focusable.status.notification;
		}
		return Focusable.status.none;
	}

	public override Vector3 StatusButtonPosition () {
		return transform.position + Vector3.up * 1.5f;
	}

	public IEnumerator ClaimQuest (int index) {
		claimInProgress = true;
		scribbleAudio.Play(1f);
		questVisuals[index].StartCrossoutAnimation(claimQuestAnimationDuration);
		yield return new WaitForSeconds(claimQuestAnimationDuration);
		QuestControl.ClaimQuest(QuestControl.questControl.activeQuests[index].id);
		// The reward animation is parented to the status canvas and starts at the quest line's
		// screen position.
		PrizeCollectAnimation prizeCollectAnimation = Instantiate(blossomPrizeAnimationPrefab).GetComponent<PrizeCollectAnimation>();
		prizeCollectAnimation.AssignPrizes(0, QuestControl.questControl.activeQuests[index].reward);
		prizeCollectAnimation.transform.SetParent(StatusButtonControl.statusButtonControl.canvas.transform);
		prizeCollectAnimation.startPosition = Camera.main.WorldToScreenPoint(questVisuals[index].transform.position);
		prizeCollectAnimation.StartCollectAnimation();
		StatusButtonControl.AddMoneyThenSave(0, QuestControl.questControl.activeQuests[index].reward, 0.35f);
		questVisuals[index].SetClaimed(true);
		claimInProgress = false;
	}

	public IEnumerator ReplaceQuest (int index) {
		replaceInProgress = true;
		questVisuals[index].StartFadeOutAnimation(replaceQuestAnimationDuration);
		// The quest and its text are swapped halfway through the fade, and the flag stays set
		// until the full fade length has passed.
		yield return new WaitForSeconds(replaceQuestAnimationDuration * 0.5f);
		QuestControl.questControl.SetActiveQuest(QuestControl.questControl.GetNextAvailableQuest(), index);
		questVisuals[index].SetClaimed(false);
		questVisuals[index].SetText(QuestControl.questControl.activeQuests[index].GetDescription());
		yield return new WaitForSeconds(replaceQuestAnimationDuration * 0.5f);
		replaceInProgress = false;
	}

	public IEnumerator ChangeStoryQuest (int index) {
		storyQuestChangeInProgress = true;
		// A full run takes 4 seconds: a 1.5 pause, a 0.75 crossout, a 0.25 pause, then a 1.5 fade
		// with the new text set at its midpoint.
		yield return new WaitForSeconds(1.5f);
		scribbleAudio.Play(1f);
		storyQuestVisuals[index].StartCrossoutAnimation(claimQuestAnimationDuration);
		yield return new WaitForSeconds(claimQuestAnimationDuration);
		storyQuestVisuals[index].SetClaimed(true);
		yield return new WaitForSeconds(0.25f);
		storyQuestVisuals[index].StartFadeOutAnimation(replaceQuestAnimationDuration);
		yield return new WaitForSeconds(replaceQuestAnimationDuration * 0.5f);
		storyQuestVisuals[index].SetClaimed(false);
		storyQuestVisuals[index].SetText(Quest.GetStoryQuest(index == 0));
		yield return new WaitForSeconds(replaceQuestAnimationDuration * 0.5f);
		storyQuestChangeInProgress = false;
	}
}
