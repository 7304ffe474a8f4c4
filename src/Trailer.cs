/*
 * Component with an empty per-frame update and an empty plant placement method.
 */
using UnityEngine;

public class Trailer : MonoBehaviour {
	private void Update () {
	}

	public void PlacePlantsOnRightWindow () {
	}	
}
