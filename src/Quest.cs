using System.Collections.Generic;
using System.Linq;

[System.Serializable]
public class Quest {

	public int id;
	public int reward;
	public string description;

	public string GetDescription () {
		return "• " + description;
	}

	/// <summary>
	/// The first or the second story quest not yet complete, as a line; empty when there is none.
	/// </summary>
	public static string GetStoryQuest (bool first) {
		List<Quest> open = QuestControl.questControl.storyQuests.Where(x => !SaveLoad.gameState.generalData.questsComplete.Contains(x.id)).ToList();
		int index = first ? 0 : 1;
		return index < open.Count ? open[index].GetDescription() : "";
	}
}
