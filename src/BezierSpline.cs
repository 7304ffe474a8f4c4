/*
 * Spline of cubic Bezier segments that share end points. Control points are stored flat: the first
 * four make one segment and every further three add another, with one mode per shared point.
 * GetPoint and GetVelocity map a global t in 0..1 to a segment and a local t, then into world
 * space. With loop set, the last point and mode mirror the first. GetEvenlySpacedTimes uses the
 * sampled length estimate to search for t values about equally far apart.
 */
using UnityEngine;

public class BezierSpline : MonoBehaviour {

	[SerializeField]
	private Vector3[] points;

	[SerializeField]
	private BezierControlPointMode[] modes;

	[SerializeField]
	private bool loop;
	
	/// <summary>
	/// Turning looping on copies mode 0 to the last mode, then rewrites point 0 through
	/// SetControlPoint so that the last point becomes equal to it.
	/// </summary>
	public bool Loop {
		get {
			return loop;
		}
		set {
			loop = value;
			if (value == true) {
				modes[modes.Length - 1] = modes[0];
				SetControlPoint(0, points[0]);
			}
		}
	}
	
	public int ControlPointCount {
		get {
			return points.Length;
		}
	}
	
	public Vector3 GetControlPoint (int index) {
		return points[index];
	}
	
	public void SetControlPoint (int index, Vector3 point) {
		points[index] = point;
		if (loop && index == 0) {
			points[points.Length - 1] = point;
		}
	}
	
	public BezierControlPointMode GetControlPointMode (int index) {
		// Index 0 maps to mode 0, indexes 2 to 4 to mode 1 and 5 to 7 to mode 2, so each mode
		// covers a shared point and its two neighbours.
		return modes[(index + 1) / 3];
	}
	
	public int CurveCount {
		get {
			return (points.Length - 1) / 3;
		}
	}
	
	public Vector3 GetPoint (float t) {
		int i;
		// A t of 1 or more selects the last segment at its end, because scaling would point one
		// segment past the array.
		if (t >= 1f) {
			t = 1f;
			i = points.Length - 4;
		}
		else {
			// Scales t by the segment count: with 7 points (2 segments), t = 0.75 becomes 1.5,
			// giving segment 1 (points 3 to 6) at local t 0.5.
			t = Mathf.Clamp01(t) * CurveCount;
			i = (int) t;
			t -= i;
			i *= 3;
		}
		try {
			return transform.TransformPoint(Bezier.GetPoint(points[i], points[i + 1], points[i + 2], points[i + 3], t));
		} catch (System.Exception) {
			return Vector2.zero;
		}
	}
	
	public Vector3 GetVelocity (float t) {
		int i;
		if (t >= 1f) {
			t = 1f;
			i = points.Length - 4;
		}
		else {
			t = Mathf.Clamp01(t) * CurveCount;
			i = (int) t;
			t -= i;
			i *= 3;
		}
		// Subtracting the position keeps the transform's rotation and scale on the derivative but
		// cancels its translation.
		return transform.TransformPoint(Bezier.GetFirstDerivative(points[i], points[i + 1], points[i + 2], points[i + 3], t)) - transform.position;
	}
	
	public Vector3 GetDirection (float t) {
		return GetVelocity(t).normalized;
	}

	public Vector3 GetZSmoothedDirection (float t) {
		Vector3 dir = GetDirection(t);
		dir.y = 1;
		return dir;
	}
	
	public void AddCurve () {
		Vector3 point = points[points.Length - 1];
		System.Array.Resize(ref points, points.Length + 3);
		// New points continue one unit apart along x from the current last point.
		point.x += 1f;
		points[points.Length - 3] = point;
		point.x += 1f;
		points[points.Length - 2] = point;
		point.x += 1f;
		points[points.Length - 1] = point;
		
		System.Array.Resize(ref modes, modes.Length + 1);
		modes[modes.Length - 1] = modes[modes.Length - 2];

		if (loop) {
			points[points.Length - 1] = points[0];
			modes[modes.Length - 1] = modes[0];
		}
	}
	
	public void Reset () {
		points = new Vector3[] {
			new Vector3(1f, 0f, 0f),
			new Vector3(2f, 0f, 0f),
			new Vector3(3f, 0f, 0f),
			new Vector3(4f, 0f, 0f)
		};
		modes = new BezierControlPointMode[2];
	}

	public float EstimateLengthNoStateUpdate () {
		float length = 0;
		// Sums points.Length * 5 straight chords, e.g. 20 for 4 points; the distances use x and y
		// only.
		int iterations = points.Length * 5;
		Vector2 lastPoint = GetPoint(0);
		for (int i = 1; i <= iterations; i++) {
			var point = GetPoint(1.0f * i / iterations);
			float distance = Vector2.Distance(lastPoint, point);
			length += distance;
			lastPoint = point;
		}
		return length;
	}

	public System.Collections.Generic.List<float> GetEvenlySpacedTimes (int verticesPerUnit) {
		return GetEvenlySpacedTimes((float) verticesPerUnit);
	}

	public System.Collections.Generic.List<float> GetEvenlySpacedTimes (float verticesPerUnit) {
		// Target gap in units, and the t step that would give it if speed along the curve were
		// uniform: length 10 at 2 per unit gives a gap of 0.5 and a step of 0.05.
		var evenUnitDistance = 1.0f / verticesPerUnit;
		var evenInitialTimeSkip = 1.0f / (EstimateLengthNoStateUpdate() * verticesPerUnit);

		var outputTimes = new System.Collections.Generic.List<float>(){ 0 };

		float t = 0;
		Vector2 lastPoint = GetPoint(t);
		float timeSkip = evenInitialTimeSkip;
		int loopCount = 0;
		while (t < 1) {
			loopCount ++;
			var nextT = Mathf.Clamp01(t + timeSkip);
			Vector2 point = GetPoint(nextT);
			float difference = Vector2.Distance(point, lastPoint) - evenUnitDistance;
			// Accepts the step when within 0.0125 of the target or after 50 tries; otherwise
			// shrinks it by 10 percent if too long or grows it if too short. Near the end nextT is
			// clamped to 1, so a short last gap is taken once the tries run out.
			if (Mathf.Abs(difference) < 0.0125f || loopCount > 49) {
				outputTimes.Add(nextT);
				t = nextT;
				lastPoint = point;
				timeSkip = evenInitialTimeSkip;
				loopCount = 0;
			} else if (difference > 0) {
				timeSkip *= 0.9f;
			} else if (difference < 0) {
				timeSkip *= 1.1f;
			}
		}
		return (outputTimes);
	}
	public bool SplineHasTooCloseDirections (float timeUnit, float cutoff) {
		var time = timeUnit;
		while (time <= 1) {
			var direction = GetDirection(time);
			var direction2 = GetDirection(time - timeUnit);
			// Directions are unit vectors, so their distance lies between 0 and 2; it is scaled by
			// 1000 before the comparison with cutoff.
			var result = 1000 * Vector3.Distance(direction, direction2);
			if (result < cutoff) {
				return true;
			}
			time += timeUnit;
		}
		return false;
	}
}
