using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class QuestControl : MonoBehaviour {

	private static QuestControl _questControl;
	public static QuestControl questControl { get { if (_questControl == null) { _questControl = FindObjectOfType<QuestControl>(); } return _questControl; } }

	public const int maxActiveQuests = 3;

	public List<Quest> quests;
	public List<Quest> storyQuests;

	/// <summary>
	/// Kept in the save as ids; empty slots take the next available quests.
	/// </summary>
	public List<Quest> activeQuests {
		get {
			List<int> ids = SaveLoad.gameState.generalData.activeQuests;
			while (ids.Count < maxActiveQuests) {
				ids.Add(GetNextAvailableQuest().id);
			}
			return ids.Select(id => quests.First(x => x.id == id)).ToList();
		}
	}

	public static bool CompleteAndClaimedQuest (int id) {
		return SaveLoad.gameState.generalData.questsComplete.Contains(id) && SaveLoad.gameState.generalData.questsClaimed.Contains(id);
	}

	public static bool CompleteAndUnclaimedQuest (int id) {
		return SaveLoad.gameState.generalData.questsComplete.Contains(id) && !SaveLoad.gameState.generalData.questsClaimed.Contains(id);
	}

	public static void ClaimQuest (int id) {
		if (!SaveLoad.gameState.generalData.questsClaimed.Contains(id)) {
			SaveLoad.gameState.generalData.questsClaimed.Add(id);
		}
	}

	public static bool ThereAreCompleteAndUnclaimedQuests () {
		return questControl.activeQuests.Any(x => CompleteAndUnclaimedQuest(x.id));
	}

	/// <summary>
	/// True when an active slot holds a claimed quest and another quest can take its place.
	/// </summary>
	public bool NewQuestAvailable (out int index) {
		index = activeQuests.FindIndex(x => CompleteAndClaimedQuest(x.id));
		return index >= 0 && GetNextAvailableQuest() != null;
	}

	/// <summary>
	/// The first quest neither claimed nor active; null when there is none.
	/// </summary>
	public Quest GetNextAvailableQuest () {
		GeneralData generalData = SaveLoad.gameState.generalData;
		return quests.FirstOrDefault(x => !generalData.questsClaimed.Contains(x.id) && !generalData.activeQuests.Contains(x.id));
	}

	public void SetActiveQuest (Quest quest, int index) {
		SaveLoad.gameState.generalData.activeQuests[index] = quest.id;
	}
}
