/*
 * Furniture save data for art pieces. It keeps a seed and two color values as strings in the
 * shared data dictionary, parsing them on read and writing them back on set.
 */
using System.Collections.Generic;

[System.Serializable]
public class ArtFurnitureData : FurnitureData {

	public int artSeed {
		get {
			return int.Parse(data["artSeed"]);
		}
		set {
			data["artSeed"] = value.ToString();
		}
	}

	public int primaryColor {
		get {
			return int.Parse(data["primaryColor"]);
		}
		set {
			data["primaryColor"] = value.ToString();
		}
	}

	public int secondaryColor {
		get {
			return int.Parse(data["secondaryColor"]);
		}
		set {
			data["secondaryColor"] = value.ToString();
		}
	}

	public ArtFurnitureData (string _type, string _subType, int _id, int _shopID, Dictionary<string, string> _data) : base(_type, _subType, _id, _shopID, _data) {
	}

	/// <summary>
	/// Starts from the generic furniture fields, so a new art piece also has visualFloatZero and
	/// visualBoolZero besides the three zeros.
	/// </summary>
	public static Dictionary<string, string> NewGenericArtFurnitureDataData () {
		Dictionary<string, string> fields = NewGenericFurnitureDataData();
		fields["artSeed"] = "0";
		fields["primaryColor"] = "0";
		fields["secondaryColor"] = "0";
		return fields;
	}
}
