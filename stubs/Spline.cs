// Stand-in for the spline package (Spline, SplineAnimator). A Spline is a path through its child
// transforms, in order; a SplineAnimator moves its transform along it as passedTime goes from 0 to 1.
using System;
using UnityEngine;

public class Spline : MonoBehaviour
{
	public Vector3 GetPositionOnSpline (float param)
	{
		var points = transform.children;
		float s = Mathf.Clamp01(param) * (points.Count - 1);
		int i = Math.Min((int)s, points.Count - 2);
		return Vector3.Lerp(points[i].position, points[i + 1].position, s - i);
	}
}

public class SplineAnimator : MonoBehaviour
{
	public Spline spline;
	public float speed = 0.1f, passedTime;

	void Update ()
	{
		passedTime = Mathf.Clamp01(passedTime + speed * Time.deltaTime);
		transform.position = spline.GetPositionOnSpline(passedTime);
	}
}
