/*
 * Moves a hazard balloon along a straight line with a sideways sine wobble. It bursts into a
 * firework when its lifetime runs out, when clicked, or after damaging the player's balloon on
 * contact. StartMove must run before Update moves it and before ClickEvent, since it creates the
 * firework copy.
 */
using UnityEngine;

public class DamageBalloonObject : ObjectController
{
	[SerializeField] private BalloonFireWorkObject firework;
	private GameObject copyFirework;
	
    private Vector3 originVec;
    private Vector3 boganVec;
    private Vector3 moveVec;
	
	private float boganValue = 0;
    private float boganValue2 = 0.3f;
		
	private float speed = 1.0f;
	private float life = 30;
	
	private float timer = 0;
	
	private bool isMove = false;
	
	public override void Init()
	{
		objectName = "DamageBalloon";
		isDamage = false;
		isTimeStop = false;
		
		gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
	}
	
    public void StartMove(Vector3 mVec, Vector2 _speed, float _life = 30.0f)
    {
        originVec = transform.position;
        moveVec = mVec;

        // Perpendicular to the path in the XY plane; moving along +X gives (0, -1, 0).
        boganVec = Vector3.Cross(moveVec, Vector3.forward);

        boganValue = 0f;
		
        boganValue2 = Random.Range(0.3f, 0.7f);
		speed = Random.Range(_speed.x, _speed.y);

        copyFirework = (GameObject)Instantiate(firework.gameObject);

		isMove = true;
		
		timer = 0;
		
		life = _life;
    }
	
	void Update()
	{
		if(isTimeStop || isMove == false)
			return;
		
		timer += Time.deltaTime;
		
		if(timer > life)
			ClickEvent();
		
		originVec += moveVec * Time.deltaTime * speed;
		
        boganValue += Time.deltaTime;
		// The wobble angle is 1.8 × speed × elapsed seconds in radians, so at speed 1 one full
		// sway takes about 3.5 s; boganValue2 is the amplitude.
		transform.position = originVec + boganVec * Mathf.Sin(90*speed*0.02f*boganValue) * boganValue2;
	}
	
	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.tag.Equals("balloon"))
		{
			gamecore.DamageEvent(transform.position);
			ClickEvent();
		}
	}
	
	public void ClickEvent()
	{
		// The isDamage latch lets the burst happen only once.
		if(isDamage == false)
			isDamage = true;
		else
			return;
		
        isMove = false;

        copyFirework.SetActive(true);
        copyFirework.transform.position = this.transform.position;
        copyFirework.GetComponent<BalloonFireWorkObject>().Init();

        this.gameObject.SetActive(false);
    }
	
	public override void TimeStop(bool b)
	{
		isTimeStop = b;
		
		if(b)
		{
			foreach(Rigidbody2D r in GetComponentsInChildren<Rigidbody2D>())
			{
				r.isKinematic = true;
			}
		}
		else
		{
			// Resume makes every child body dynamic, whatever it was before.
			foreach(Rigidbody2D r in GetComponentsInChildren<Rigidbody2D>())
			{
				r.isKinematic = false;
			}
		}
	}
	
}
