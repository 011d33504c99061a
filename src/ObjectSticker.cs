using UnityEngine;

public class ObjectSticker : MonoBehaviour
{
	public Transform trans;

	// Update is called once per frame
	void Update ()
	{
		this.transform.position = this.trans.position;
	}
}
