/*
 * At Awake, clones the items in turn, frequency times over, and places the clones at evenly spaced
 * t along the spline. Each clone can face along the spline direction and is parented to this
 * object.
 */
using UnityEngine;

public class SplineDecorator : MonoBehaviour {
    public BezierSpline spline;
    public int frequency;
    public bool lookForward;
    public Transform[] items;

    private void Awake () {
        if (frequency <= 0 || items == null || items.Length == 0) {
            return;
        }
        float stepSize = frequency * items.Length;
        // Open splines divide by the count minus 1 so that the last clone sits at t = 1; for
        // example, 2 passes of 3 items give a step of 0.2.
        if (spline.Loop || stepSize == 1) {
            stepSize = 1f / stepSize;
        }
        else {
            stepSize = 1f / (stepSize - 1);
        }
        int index = 0;
        for (int p = 0; p < frequency; p++) {
            for (int f = 0; f < items.Length; f++) {
                Transform item = Instantiate(items[f]);
                Vector3 position = spline.GetPoint(index * stepSize);
                item.transform.localPosition = position;
                if (lookForward) {
                    item.transform.LookAt(position + spline.GetDirection(index * stepSize));
                }
                item.transform.parent = transform;
                index += 1;
            }
        }
    }
}
