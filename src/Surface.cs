/*
 * Marks this object's position with a sphere gizmo of radius 0.1 in the editor.
 */
using UnityEngine;

public class Surface : MonoBehaviour {
	private void OnDrawGizmos () {
		Gizmos.DrawSphere(transform.position, 0.1f);
	}
}
