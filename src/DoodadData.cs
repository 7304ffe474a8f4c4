using System.Collections.Generic;

[System.Serializable]
public class DoodadData : SaveData {

	public DoodadData (string _type, string _subType, int _id, int _shopID, Dictionary<string, string> _data) : base(_type, _id, new Dictionary<string, string>(_data)) {
		subType = _subType;
		shopID = _shopID;
	}

	/// <summary>
	/// furnitureID is the furniture the doodad sits on, -1 for none.
	/// </summary>
	public static Dictionary<string, string> NewGenericDoodadData () {
		return new Dictionary<string, string> {
			{ "furnitureID", "-1" }
		};
	}
}
