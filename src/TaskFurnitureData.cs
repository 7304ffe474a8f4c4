using System.Collections.Generic;
using System.Globalization;

[System.Serializable]
public class TaskFurnitureData : FurnitureData {

	/// <summary>
	/// The running task, or -1 when none runs.
	/// </summary>
	public int taskIndex {
		get {
			return int.Parse(data["taskIndex"]);
		}
		set {
			data["taskIndex"] = value.ToString();
		}
	}

	/// <summary>
	/// From 0 when the task starts to 1 when it is done.
	/// </summary>
	public float taskProgress {
		get {
			return float.Parse(data["taskProgress"], CultureInfo.InvariantCulture);
		}
		set {
			data["taskProgress"] = value.ToString(CultureInfo.InvariantCulture);
		}
	}

	public TaskFurnitureData (string _type, string _subType, int _id, int _shopID, Dictionary<string, string> _data) : base(_type, _subType, _id, _shopID, _data) {
	}

	public static Dictionary<string, string> NewGenericTimeFurnitureData () {
		Dictionary<string, string> fields = NewGenericFurnitureDataData();
		fields["taskIndex"] = "-1";
		fields["taskProgress"] = "0";
		return fields;
	}
}
