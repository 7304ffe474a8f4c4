/*
 * Plant save data with a seed, the last growth check time and water, all kept as strings. Dates
 * use the round-trip format and numbers the invariant culture, so both read back unchanged in any
 * locale.
 */
using System.Collections.Generic;
using System.Globalization;

[System.Serializable]
public class PlantAndPotData : SaveData {

	public int plantSeed {
		get {
			return int.Parse(data["plantSeed"]);
		}
		set {
			data["plantSeed"] = value.ToString();
		}
	}

	public System.DateTime growthStageLastCheckTime {
		get {
			// RoundtripKind keeps the DateTimeKind that the o format wrote.
			return System.DateTime.Parse(data["growthStageLastCheckTime"], CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
		}
		set {
			data["growthStageLastCheckTime"] = value.ToString("o", CultureInfo.InvariantCulture);
		}
	}

	public float water {
		get {
			return float.Parse(data["water"], CultureInfo.InvariantCulture);
		}
		set {
			data["water"] = value.ToString(CultureInfo.InvariantCulture);
		}
	}

	/// <summary>
	/// The dictionary is copied, so each plant gets its own fields.
	/// </summary>
	public PlantAndPotData (string _type, string _subType, int _id, int _shopID, Dictionary<string, string> _data) : base(_type, _id, new Dictionary<string, string>(_data)) {
		subType = _subType;
		shopID = _shopID;
	}

	/// <summary>
	/// furnitureID is the furniture the plant sits on, -1 for none; a new plant has no water.
	/// </summary>
	public static Dictionary<string, string> NewGenericPlantAndPotData () {
		return new Dictionary<string, string> {
			{ "plantSeed", "0" },
			{ "growthStageLastCheckTime", System.DateTime.MinValue.ToString("o", CultureInfo.InvariantCulture) },
			{ "water", "0" },
			{ "furnitureID", "-1" }
		};
	}
}
