using System.Collections.Generic;

[System.Serializable]
public class SaveData {

	public string type;
	public string subType;
	public int id;
	public int shopID;
	public int roomID;
	public Dictionary<string, string> data;

	public SaveData (string _type, int _id, Dictionary<string, string> _data) {
		type = _type;
		id = _id;
		data = _data;
	}

	/// <summary>
	/// Only data that answers true here is loaded whatever room is current.
	/// </summary>
	public virtual bool SaveIfNotInRoom () {
		return false;
	}
}
