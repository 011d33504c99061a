/*
 * Abstract base for stage objects: it holds name, damage and time-stop flags and shared
 * references, and subclasses implement Init and TimeStop.
 */
using UnityEngine;

public abstract class ObjectController : MonoBehaviour {
	public string objectName;
	public bool isDamage;
	public bool isTimeStop;
	protected GameController gamecore;
	protected Transform camTrans;
	protected Transform objectTrans;
	public abstract void Init();
	public abstract void TimeStop(bool b);

}
