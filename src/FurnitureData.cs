/*
 * Save data for furniture, with a float and a bool kept as strings in the data dictionary. The
 * float is written and read in the invariant culture, so its decimal point survives any locale.
 */
using System.Collections.Generic;
using System.Globalization;

[System.Serializable]
public class FurnitureData : SaveData {

	public float visualFloatZero {
		get {
			return float.Parse(data["visualFloatZero"], CultureInfo.InvariantCulture);
		}
		set {
			data["visualFloatZero"] = value.ToString(CultureInfo.InvariantCulture);
		}
	}

	public bool visualBoolZero {
		get {
			// bool.Parse reads the True or False that ToString writes; the generic default is
			// False.
			return bool.Parse(data["visualBoolZero"]);
		}
		set {
			data["visualBoolZero"] = value.ToString();
		}
	}

	/// <summary>
	/// The dictionary is copied, so the generic template passed in is not shared between objects.
	/// </summary>
	public FurnitureData (string _type, string _subType, int _id, int _shopID, Dictionary<string, string> _data) : base(_type, _id, new Dictionary<string, string>(_data)) {
		subType = _subType;
		shopID = _shopID;
	}

	public static Dictionary<string, string> NewGenericFurnitureDataData () {
		return new Dictionary<string, string> {
			{ "visualFloatZero", "0" },
			{ "visualBoolZero", "False" }
		};
	}
}
