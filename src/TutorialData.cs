/*
 * Save data holding a tutorial's segment index and active flag as strings in the data dictionary,
 * parsed on every read, so both keys must exist with parseable values.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class TutorialData : SaveData {
	
	public int currentSegment {
		get { 
			return int.Parse(data["currentSegment"]);
		}
		set { 
			data["currentSegment"] = value.ToString();
		}
	}

	public bool currentSegmentActive {
		get { 
			return bool.Parse(data["currentSegmentActive"]);
		}
		set { 
			data["currentSegmentActive"] = value.ToString();
		}
	}

	public TutorialData (string _type, int _id, Dictionary<string, string> _data) : base(_type, _id, _data) {
		type = _type;
		id = _id;
		data = new Dictionary<string, string>(_data);
	}

	public override bool SaveIfNotInRoom () {
		return true;
	}
}
