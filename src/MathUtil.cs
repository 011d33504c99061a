/*
 * Evaluates a cubic Bezier curve at t from fv, sv, tv and frv; t = 0 returns fv and t = 1 returns
 * frv.
 */
using UnityEngine;

public class MathUtil
{
	public static Vector3 GetPointAtTime (Vector3 fv, Vector3 sv, Vector3 tv, Vector3 frv, float t)
	{
		float inv_t = 1f - t;

		float t2 = t * t;
		float inv_t2 = inv_t * inv_t;

		float t3 = inv_t2 * inv_t;
		float inv_t3 = t2 * t;

		Vector3 midPoint = t3 * fv;
		midPoint = midPoint + 3f * inv_t2 * t * sv;
		midPoint = midPoint + 3f * inv_t * t2 * tv;
		midPoint = midPoint + inv_t3 * frv;

		return midPoint;
	}
}
