/*
 * Base for restored scene objects: loading a record keeps it and takes its id.
 */
using UnityEngine;

public class Saveable : MonoBehaviour {

	public int objId;
	public SaveData saveData;

	public virtual void LoadObj (SaveData data) {
		objId = data.id;
		saveData = data;
	}
}
