/*
 * Init anchors the point body's DistanceJoint2D at the object's position. Each physics step then
 * pushes the point toward that position with a fixed force of 10, for example (10,0) when the
 * point sits directly left of it. Time stop makes both bodies kinematic.
 */
using UnityEngine;

public class RolypolyObject : ObjectController
{
	[SerializeField]
	private Rigidbody2D point;

	[SerializeField]
	private Rigidbody2D body;

	Vector3 vec;

	public override void Init()
	{
		objectName = "Rolypoly";
		isDamage = false;
		isTimeStop = false;
		gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
		point.GetComponent<DistanceJoint2D>().connectedAnchor = new Vector2(transform.position.x, transform.position.y);
	}

	void FixedUpdate()
	{
		if (!isTimeStop)
		{
			vec = transform.position - point.transform.position;

			point.AddForce(vec.normalized * 10f);
		}
	}

	public override void TimeStop(bool b)
	{
		isTimeStop = b;

		if (b)
		{
			point.isKinematic = true;
			body.isKinematic = true;
		}
		else
		{
			point.isKinematic = false;
			body.isKinematic = false;
		}
	}
}
