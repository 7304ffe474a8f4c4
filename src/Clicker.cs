using UnityEngine;

public class Clicker : MonoBehaviour {

	/// <summary>
	/// The frame whose click a button has already used.
	/// </summary>
	public static int clickUsedFrame = -1;

	public static void SetClickThisFrame () {
		clickUsedFrame = Time.frameCount;
	}
}
