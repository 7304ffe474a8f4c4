/*
 * Save fields for the whole game: current room, both currencies, and shop unlocks and quest
 * progress as lists of ids.
 */
using System.Collections.Generic;

[System.Serializable]
public class GeneralData {

	public int roomID;
	public int leaves;
	public int blossoms;
	public List<int> shopUnlocks = new List<int>();
	public List<int> questsComplete = new List<int>();
	public List<int> questsClaimed = new List<int>();
	public List<int> activeQuests = new List<int>();
	public System.DateTime nextLeafPrizeTime;
}
