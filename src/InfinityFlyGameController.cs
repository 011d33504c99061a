/*
 * Runs one round of a vertically scrolling balloon game in two modes: an endless run that counts
 * distance and play time, and a 60-second timed mode. Awake fits the camera and edge colliders to
 * the screen and loads the mission data, and Start builds a stack of three tiles. After StartGame
 * sets isStart, Update scrolls the tile stack upward past the balloon through MoveToTile, and
 * FixedUpdate turns touches into balloon force. When the lowest tile scrolls out, it is parked and
 * replaced by a random tile from groups A to E; the group's odds depend on the distance level.
 * Pickups and hazards call back into the public event methods, which check the balloon's state
 * first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class InfinityFlyGameController : MonoBehaviour {

	public enum MissionType {
		TYPE_INFINITY,
		TYPE_HAPPY,
	}

	/// <summary>
	/// Chosen in the scene; Awake, Start, Update and MoveToTile all branch on it.
	/// </summary>
	public MissionType game_type;

	public enum MissionLevel {
		LEVEL1,		//1g - 500
        LEVEL2,     //8g-2g - 500-1000
        LEVEL3,     //6g-4g - 1000-1500
        LEVEL4,     //3g-6g-1g - 1500-2000
        LEVEL5,     //1g-6g-3g - 2000-2500
        LEVEL6,     //4g-5g-1g - 2500-3000
        LEVEL7,     //2g-4g-2g-2g - 3000-3500
        LEVEL8,     //1g-3g-3g-3g - 3500-4000
        LEVEL9,     //2g-4g-4g - 4000-4500
        LEVEL10,    //1g-4.5g-4.5g - 4500-5000
        LEVEL11,    //5g-5g - 5000-5500
		COUNT,
	}
	
	/// <summary>
	/// Starts at LEVEL1 and rises one step at a time in MoveToTile once mitter passes
	/// levelUpMitter[(int)level]; it also picks which tile groups the endless mode draws from.
	/// </summary>
	private MissionLevel level;

	[SerializeField] private GameObject tilegroup;		//タイルの親オブジェクト
	[SerializeField] private GameObject tileObjects;	//タイルオブジェクト
	[SerializeField] private InfinityFlyBlock defaultTile;
	/// <summary>
	/// Reused scratch array holding whatever FindGameObjectsWithTag("Object") last returned.
	/// </summary>
	private GameObject[] objects;

	public InfinityFlyHUDController hud;
	public InfinityFlyBalloonController balloon;

	[SerializeField] private SFXController sfx;
	[SerializeField] private AudioSource bgm;
	
	public int point;
	public int gempicec;
	public int heartCount;
	public float mitter;
	public int score;
	public float PlayTime;
	public bool isStart;	//開始
	public bool isPause;	//ポーズ
	public GameObject collider_top;
	public GameObject collider_bottom;

	//种类
	[SerializeField] private List<InfinityFlyBlock> TileGroupA = new List<InfinityFlyBlock>();
	/// <summary>
	/// Start numbers the tiles of groups A to E with one continuous index, in that order, so each
	/// group covers a known range of indices.
	/// </summary>
	[SerializeField] private List<InfinityFlyBlock> TileGroupB = new List<InfinityFlyBlock>();
	[SerializeField] private List<InfinityFlyBlock> TileGroupC = new List<InfinityFlyBlock>();
	[SerializeField] private List<InfinityFlyBlock> TileGroupD = new List<InfinityFlyBlock>();
	[SerializeField] private List<InfinityFlyBlock> TileGroupE = new List<InfinityFlyBlock>();
	/// <summary>
	/// The tiles currently on screen, lowest first; MoveToTile removes element 0 and adds one at
	/// the end, so the list keeps its count of three.
	/// </summary>
	[SerializeField] private List<InfinityFlyBlock> TileList = new List<InfinityFlyBlock>();

	/// <summary>
	/// Running counter used only while Start numbers the group tiles.
	/// </summary>
	private int idx;
	/// <summary>
	/// Touch count seen on the previous physics step, so the arrow-hiding branch fires only when
	/// the last finger lifts.
	/// </summary>
	private int tnum;

	public float tileMoveSpeed = 1.0f;
	/// <summary>
	/// Set from the avatar's AIR_BUILDUP ability in Start; for example, a value of 20 gives 0.8.
	/// </summary>
	public float airBuild = 1.0f;
	public float moveSpeed = 1.0f;
	
	/// <summary>
	/// Distance at which the next HUD pattern is chosen; it moves up by 200 each time it is passed.
	/// </summary>
	private float patternMitter = 200;
	private float bonusGemMitter = 50;
	private float bonusHeartMitter = 500;
	/// <summary>
	/// Indexed by (int)level, so element 0 is the LEVEL1 limit; the last entry is never used to
	/// advance because LEVEL11 is the cap.
	/// </summary>
	private float[] levelUpMitter = new float[] { 500, 1000, 1500, 2000, 2500, 3000, 3500, 4000, 4500, 5000, 5500 };

	private void Awake () {
		GameObject go = new GameObject("Effects");
		go.transform.position = Vector3.zero;
		go.tag = "Effects";

		//カメラ位置をスクリーンサイズにあわせ調整
		float d = 0.0f;
		// Aspect ratio is truncated to one decimal digit: a 16:10 screen (1.6) gives 16, a 4:3
		// screen (1.33) gives 13, and 16:9 (1.77) falls to the default branch.
		d = (float)Screen.width / (float)Screen.height;
		if((int)(d * 10) == 16) {
			UnityEngine.Camera.main.transform.localPosition = new Vector3(0, 0, -9.8f);
			collider_top.transform.localPosition = new Vector3(0, 7.0f, 0);
			collider_bottom.transform.localPosition = new Vector3(0, -7.0f, 0);
		}
		else if((int)(d * 10) == 13) {
			UnityEngine.Camera.main.transform.localPosition = new Vector3(0, 0, -11.8f);
			collider_top.transform.localPosition = new Vector3(0, 8.0f, 0);
			collider_bottom.transform.localPosition = new Vector3(0, -8.0f, 0);
		}
		else {
			UnityEngine.Camera.main.transform.localPosition = new Vector3(0, 0, -9.0f);
			collider_top.transform.localPosition = new Vector3(0, 6.5f, 0);
			collider_bottom.transform.localPosition = new Vector3(0, -6.5f, 0);
		}

		if(game_type == MissionType.TYPE_INFINITY) {
			// Logs whatever MissionInit returns for the data path of the chosen mode.
			Debug.Log(GetComponent<PrefabController>().MissionInit("Date/InfinityFly_build"));
		}
		else if(game_type == MissionType.TYPE_HAPPY) {
			Debug.Log(GetComponent<PrefabController>().MissionInit("Date/HappyFly_build"));
		}
		// Hides the pool object that MoveToTile parks scrolled-out tiles under.
		tileObjects.SetActive(false);
	}

	private void Start () {
		// Clears the focus stack so that only INGAME is active; Update's Escape check relies on
		// this.
		Envirement.Instance.FocusClear();
		Envirement.Instance.PushFocus(Envirement.Focus.INGAME);

		gempicec = 0;
		heartCount = 0;
		point = 0;
		PlayTime = 0;

		if(bgm != null) {
			if(Envirement.Instance.isBGM) {
				bgm.Play();
			}
		}


		hud.Init();
		balloon.Init();

		// If the avatar has two abilities of the same type, the later one wins, since each match
		// overwrites the field.
		for(int i=0;i<Envirement.Instance.GetSelectAvatar().ability.Count;i++) {
			Ability ab = Envirement.Instance.GetSelectAvatar().ability[i];
			if(ab != null) {
				if(ab.type == Ability.AbilityType.AIR_BUILDUP) {
					// An ability value of 20 gives 1 - 0.2 = 0.8.
					airBuild = 1.0f - (ab.GetValue() * 0.01f);
				}
				if(ab.type == Ability.AbilityType.MOVE_SPEEDUP) {
					// An ability value of 15 gives 1 + 0.15 = 1.15.
					moveSpeed = 1.0f + (ab.GetValue() * 0.01f);
				}
			}
		}

		idx = 0;
		// Example: if A has 4 tiles and B has 3, A gets indices 0 to 3 and B gets 4 to 6, and C
		// starts at 7.
		for(int i=0;i<TileGroupA.Count;i++) {
			TileGroupA[i].index = idx;
			idx++;
		}
		for(int i=0;i<TileGroupB.Count;i++) {
			TileGroupB[i].index = idx;
			idx++;
		}
		for(int i=0;i<TileGroupC.Count;i++) {
			TileGroupC[i].index = idx;
			idx++;
		}
		for(int i=0;i<TileGroupD.Count;i++) {
			TileGroupD[i].index = idx;
			idx++;
		}
		for(int i=0;i<TileGroupE.Count;i++) {
			TileGroupE[i].index = idx;
			idx++;
		}

		switch(game_type) {
			case MissionType.TYPE_INFINITY:
				{
					// The endless mode starts with three fresh copies of the default tile, stacked
					// from their centres at 0.5, 1.5 and 2.5 tile heights.
					for(int n=0;n<3;n++) {
						GameObject t = GameObject.Instantiate(defaultTile.gameObject) as GameObject;

                        t.SetActive(true);
                        t.transform.parent = tilegroup.transform;
                        t.transform.localScale = Vector3.one;
                        // Each tile's pivot is its centre, so the first one sits half a height up,
                        // and each next one a full height above it.
                        t.transform.localPosition = new Vector3(-9.75f, defaultTile.height * 0.5f + (defaultTile.height * n), 0);
                        t.GetComponent<InfinityFlyBlock>().Init(false, false);

						TileList.Add(t.GetComponent<InfinityFlyBlock>());
					}
				}
				break;
			case MissionType.TYPE_HAPPY:
				{
					// Seconds left for the timed mode; Update counts this down.
					PlayTime = 60;
					for(int n=0;n<3;n++) {
						GameObject t = null;
						if(n == 0) {
							// The first tile here is the default tile object itself, not a copy.
							t = defaultTile.gameObject;
							t.transform.localPosition = new Vector3(-9.75f, defaultTile.height * 0.5f + (defaultTile.height * n), 0);
						}
						else {
							// A result of 0 to 2 picks group A, 3 to 6 picks group B, and 7 to 9
							// picks group C, which gives 30/40/30 odds.
							int r = Random.Range(0, 9999) % 10;
							if(r < 3) {
								// Group A needs no offset, because its indices start at 0 and so
								// equal list positions.
								t = TileGroupA[GetRandomIndex(TileGroupA[0].index, TileGroupA[TileGroupA.Count - 1].index)].gameObject;
							}
							else if(r < 7) {
								// GetRandomIndex returns a global index, so the group's first
								// index is subtracted to get the list position; for example, 6 - 4
								// gives TileGroupB[2].
								t = TileGroupB[GetRandomIndex(TileGroupB[0].index, TileGroupB[TileGroupB.Count - 1].index) - TileGroupB[0].index].gameObject;
							}
							else {
								t = TileGroupC[GetRandomIndex(TileGroupC[0].index, TileGroupC[TileGroupC.Count - 1].index) - TileGroupC[0].index].gameObject;
							}

							if(n == 1) {
								// Each tile is placed by adding its own height to the previous
								// tile's y, keeping the same spacing as MoveToTile.
								t.transform.localPosition = new Vector3(-9.75f, TileList[0].transform.localPosition.y + t.GetComponent<InfinityFlyBlock>().height, 0);
							}
							else if(n == 2) {
								t.transform.localPosition = new Vector3(-9.75f, TileList[0].transform.localPosition.y + TileList[1].height + t.GetComponent<InfinityFlyBlock>().height, 0);
							}
						}


                        t.SetActive(true);
                        t.transform.parent = tilegroup.transform;
                        t.transform.localScale = Vector3.one;
                        t.GetComponent<InfinityFlyBlock>().InitHappy();

						TileList.Add(t.GetComponent<InfinityFlyBlock>());
					}

					//ペアリング
					objects = null;
					objects = GameObject.FindGameObjectsWithTag("Object");
					for(int i=0;i<objects.Length;i++) {
						if(objects[i].GetComponent<ObjectController>() != null) {
							objects[i].GetComponent<ObjectController>().Init();
						}
					}
					
				}
				break;
		}

		// Counts the mission as played as soon as the scene starts, whether or not StartGame is
		// ever called.
		Envirement.Instance.playerInfo.missionCount++;
	}

	// Update is called once per frame
	private void Update () {

		// Set again on every frame rather than once.
		Application.targetFrameRate = 60;

		// Only the first Escape press while playing opens the pause menu; once paused, or when
		// another focus is on top, it is ignored.
		if(Input.GetKeyDown(KeyCode.Escape) && !isPause && Envirement.Instance.isFocus == Envirement.Focus.INGAME) {
			hud.Pause();
		}

		// Music follows the sound setting even while paused, because this runs before the pause
		// return.
		if(bgm != null) {
			if(Envirement.Instance.isBGM) {
				if(bgm.isPlaying == false) {
					bgm.Play();
				}
			}
			if(!Envirement.Instance.isBGM) {
				if(bgm.isPlaying == true) {
					bgm.Stop();
				}
			}
		}

		if(isPause) {
			return;
		}


		if(isStart) {
			MoveToTile();

			switch(game_type) {
				case MissionType.TYPE_INFINITY:
					{
						PlayTime += Time.deltaTime;

					}
					break;
				case MissionType.TYPE_HAPPY:
					{
						PlayTime -= Time.deltaTime;
						// In the timed mode, hitting zero calls SetGameOver, and its coroutine
						// clears isStart right away, so this branch does not fire again.
						hud.SetTimer(PlayTime);
						if(PlayTime <= 0) {
							SetGameOver();
						}
					}
					break;
			}
		}

	}

	void FixedUpdate() {
		if(isPause) {
			return;
		}

		if(isStart) {
			// Input is only read while the round is running and not paused.
			TouchEvent();
		}
	}

	private void TouchEvent() {
        // With one finger, the finger steers and the right-hand arrow is hidden; with two fingers,
        // the second one drives that arrow.
        if (Input.touchCount == 1)
        {
            //タッチデータをすべて取得.
            Touch touch = Input.GetTouch(0);

            bool uiHit = false;
            // Rayのワールド座標上でのタッチポイントを計算し飛ばす
            RaycastHit[] hits = Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay(touch.position));
            // 上記で飛ばしたRayのうち、Colliderがあるゲームオブジェクトについて回す
            for (int i = 0; i < hits.Length; i++)
            {
                // Any hit on the UI layer blocks the push, so tapping buttons does not move the
                // balloon.
                if (LayerMask.NameToLayer("UI") == hits[i].collider.gameObject.layer)
                {
                    uiHit = true;
                }
            }
            if (!uiHit)
            {
                // Force uses Input.mousePosition, while the arrow uses the touch's own position.
                balloon.AddForce(Input.mousePosition);
                hud.ArrowUISet(false, touch.position, balloon.transform.position);

                hud.ArrowRUISet(true, Vector3.zero, Vector3.zero);
            }
        }
        else if (Input.touchCount >= 2)
        {
            //タッチデータをすべて取得.
            Touch touch = Input.GetTouch(0);
            Touch touch2 = Input.GetTouch(1);

            bool uiHit = false;
            // Rayのワールド座標上でのタッチポイントを計算し飛ばす
            RaycastHit[] hits = Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay(touch.position));
            // 上記で飛ばしたRayのうち、Colliderがあるゲームオブジェクトについて回す
            for (int i = 0; i < hits.Length; i++)
            {
                if (LayerMask.NameToLayer("UI") == hits[i].collider.gameObject.layer)
                {
                    uiHit = true;
                }
            }
            if (!uiHit)
            {
                balloon.AddForce(Input.mousePosition);
                hud.ArrowUISet(false, touch.position, balloon.transform.position);

                hud.ArrowRUISet(false, touch2.position, balloon.transform.position);
            }
        }
        else if(Input.touchCount == 0 && tnum > 0)
        {
            hud.ArrowUISet(true, Vector3.zero, Vector3.zero);
            hud.ArrowRUISet(true, Vector3.zero, Vector3.zero);
        }
        tnum = Input.touchCount;
    }


	// タイルの動き
	private void MoveToTile() {
		float rate = 0.0f;
		float d;
		Vector3 p = balloon.transform.localPosition;
		// Balloon height speeds up or slows down the scroll: y = 2 gives +20%, and y = 5 is
		// clamped to +30%, so the speed is 1.3 times tileMoveSpeed.
		rate = Mathf.Clamp(p.y * 0.1f, -0.3f, 0.3f);

		//スピードアップ
		tilegroup.transform.localPosition -= Vector3.up * (tileMoveSpeed * (1 + rate) * Time.deltaTime);

		// Distance grows by exactly the amount the tile group moved.
		mitter += (tileMoveSpeed * (1 + rate) * Time.deltaTime);
		hud.SetMitter(mitter);

		//レベルアップ
		if(mitter > levelUpMitter[(int)level]) {
			if(level < MissionLevel.LEVEL11) {
				level = (MissionLevel)(level + 1);
			}
		}

		Vector3 p2 = tilegroup.transform.localPosition;
		// The lowest tile has fully left the screen once the group has dropped by that tile's
		// height.
		if(p2.y <= -TileList[0].height) {
			d = TileList[0].height;
			// The group is moved back up by d while the remaining tiles move down by d, so nothing
			// on screen shifts and the group's y stays small.
			tilegroup.transform.localPosition += Vector3.up * d;

			// The scrolled-out tile goes back to the hidden pool so it can be picked again later.
			TileList[0].transform.parent = tileObjects.transform;
			TileList[0].transform.localPosition = Vector3.zero;
			TileList[0].gameObject.SetActive(false);
			TileList[0] = null;
			TileList.RemoveAt(0);
			for(int i=0;i<TileList.Count;i++) {
				TileList[i].transform.localPosition -= Vector3.up * d;
			}

			GameObject go = null;
			// Values run from 0 to 9998; rr % 10 spreads them nearly evenly over 0 to 9, and the
			// thresholds below give each group's share.
			int rr = Random.Range(0, 9999);
			switch (game_type) {
				case MissionType.TYPE_INFINITY:
			        {
			            switch (level)
			            {
			                case MissionLevel.LEVEL1:
			                    {
                                    go = TileGroupA[GetRandomIndex(TileGroupA[0].index, TileGroupA[TileGroupA.Count - 1].index)].gameObject;
			                    }
			                    break;
                            case MissionLevel.LEVEL2:
			                    {
			                        // Example: rr = 4327 gives 7, which is below 8, so group A is
			                        // used (80% A, 20% B).
			                        if (rr % 10 < 8)
			                        {
                                        go = TileGroupA[GetRandomIndex(TileGroupA[0].index, TileGroupA[TileGroupA.Count - 1].index)].gameObject;
			                        }
			                        else
			                        {
                                        go = TileGroupB[GetRandomIndex(TileGroupB[0].index, TileGroupB[TileGroupB.Count - 1].index) - TileGroupB[0].index].gameObject;
			                        }
			                    }
			                    break;
                            case MissionLevel.LEVEL3:
			                    {
			                        if (rr % 10 < 6)
			                        {
                                        go = TileGroupA[GetRandomIndex(TileGroupA[0].index, TileGroupA[TileGroupA.Count - 1].index)].gameObject;
			                        }
			                        else
			                        {
                                        go = TileGroupB[GetRandomIndex(TileGroupB[0].index, TileGroupB[TileGroupB.Count - 1].index) - TileGroupB[0].index].gameObject;
			                        }
			                    }
			                    break;
                            case MissionLevel.LEVEL4:
			                    {
                                    if (rr % 10 < 3)
			                        {
                                        go = TileGroupA[GetRandomIndex(TileGroupA[0].index, TileGroupA[TileGroupA.Count - 1].index)].gameObject;
			                        }
                                    else if (rr % 10 < 9)
                                    {
                                        go = TileGroupB[GetRandomIndex(TileGroupB[0].index, TileGroupB[TileGroupB.Count - 1].index) - TileGroupB[0].index].gameObject;
			                        }
			                        else
			                        {
                                        go = TileGroupC[GetRandomIndex(TileGroupC[0].index, TileGroupC[TileGroupC.Count - 1].index) - TileGroupC[0].index].gameObject;
			                        }
			                    }
			                    break;
                            case MissionLevel.LEVEL5:
			                    {
                                    if (rr % 10 < 1)
			                        {
                                        go = TileGroupA[GetRandomIndex(TileGroupA[0].index, TileGroupA[TileGroupA.Count - 1].index)].gameObject;
			                        }
                                    else if (rr % 10 < 7)
                                    {
                                        go = TileGroupB[GetRandomIndex(TileGroupB[0].index, TileGroupB[TileGroupB.Count - 1].index) - TileGroupB[0].index].gameObject;
			                        }
			                        else
			                        {
                                        go = TileGroupC[GetRandomIndex(TileGroupC[0].index, TileGroupC[TileGroupC.Count - 1].index) - TileGroupC[0].index].gameObject;
			                        }
			                    }
			                    break;
                            case MissionLevel.LEVEL6:
			                    {
                                    if (rr % 10 < 4)
			                        {
                                        go = TileGroupB[GetRandomIndex(TileGroupB[0].index, TileGroupB[TileGroupB.Count - 1].index) - TileGroupB[0].index].gameObject;
			                        }
                                    else if (rr % 10 < 9)
                                    {
                                        go = TileGroupC[GetRandomIndex(TileGroupC[0].index, TileGroupC[TileGroupC.Count - 1].index) - TileGroupC[0].index].gameObject;
			                        }
			                        else
			                        {
                                        go = TileGroupD[GetRandomIndex(TileGroupD[0].index, TileGroupD[TileGroupD.Count - 1].index) - TileGroupD[0].index].gameObject;
			                        }
			                    }
			                    break;
                            case MissionLevel.LEVEL7:
			                    {
                                    if (rr % 10 < 2)
			                        {
                                        go = TileGroupB[GetRandomIndex(TileGroupB[0].index, TileGroupB[TileGroupB.Count - 1].index) - TileGroupB[0].index].gameObject;
			                        }
                                    else if (rr % 10 < 6)
                                    {
                                        go = TileGroupC[GetRandomIndex(TileGroupC[0].index, TileGroupC[TileGroupC.Count - 1].index) - TileGroupC[0].index].gameObject;
			                        }
                                    else if (rr % 10 < 8)
			                        {
                                        go = TileGroupD[GetRandomIndex(TileGroupD[0].index, TileGroupD[TileGroupD.Count - 1].index) - TileGroupD[0].index].gameObject;
			                        }
			                        else
			                        {
                                        go = TileGroupE[GetRandomIndex(TileGroupE[0].index, TileGroupE[TileGroupE.Count - 1].index) - TileGroupE[0].index].gameObject;
			                        }
			                    }
			                    break;
                            case MissionLevel.LEVEL8:
			                    {
                                    if (rr % 10 < 1)
			                        {
                                        go = TileGroupB[GetRandomIndex(TileGroupB[0].index, TileGroupB[TileGroupB.Count - 1].index) - TileGroupB[0].index].gameObject;
			                        }
                                    else if (rr % 10 < 4)
                                    {
                                        go = TileGroupC[GetRandomIndex(TileGroupC[0].index, TileGroupC[TileGroupC.Count - 1].index) - TileGroupC[0].index].gameObject;
			                        }
                                    else if (rr % 10 < 7)
			                        {
                                        go = TileGroupD[GetRandomIndex(TileGroupD[0].index, TileGroupD[TileGroupD.Count - 1].index) - TileGroupD[0].index].gameObject;
			                        }
			                        else
			                        {
                                        go = TileGroupE[GetRandomIndex(TileGroupE[0].index, TileGroupE[TileGroupE.Count - 1].index) - TileGroupE[0].index].gameObject;
			                        }
			                    }
			                    break;
                            case MissionLevel.LEVEL9:
			                    {
                                    if (rr % 10 < 2)
			                        {
                                        go = TileGroupC[GetRandomIndex(TileGroupC[0].index, TileGroupC[TileGroupC.Count - 1].index) - TileGroupC[0].index].gameObject;
			                        }
                                    else if (rr % 10 < 6)
                                    {
                                        go = TileGroupD[GetRandomIndex(TileGroupD[0].index, TileGroupD[TileGroupD.Count - 1].index) - TileGroupD[0].index].gameObject;
			                        }
			                        else
			                        {
                                        go = TileGroupE[GetRandomIndex(TileGroupE[0].index, TileGroupE[TileGroupE.Count - 1].index) - TileGroupE[0].index].gameObject;
			                        }
			                    }
			                    break;
                            case MissionLevel.LEVEL10:
			                    {
                                    // This level uses rr % 100 for finer odds: 10% C, 45% D and
                                    // 45% E.
                                    if (rr % 100 < 10)
			                        {
                                        go = TileGroupC[GetRandomIndex(TileGroupC[0].index, TileGroupC[TileGroupC.Count - 1].index) - TileGroupC[0].index].gameObject;
			                        }
                                    else if (rr % 100 < 55)
                                    {
                                        go = TileGroupD[GetRandomIndex(TileGroupD[0].index, TileGroupD[TileGroupD.Count - 1].index) - TileGroupD[0].index].gameObject;
			                        }
			                        else
			                        {
                                        go = TileGroupE[GetRandomIndex(TileGroupE[0].index, TileGroupE[TileGroupE.Count - 1].index) - TileGroupE[0].index].gameObject;
			                        }
			                    }
			                    break;
                            case MissionLevel.LEVEL11:
			                    {
                                    if (rr % 10 < 5)
			                        {
                                        go = TileGroupD[GetRandomIndex(TileGroupD[0].index, TileGroupD[TileGroupD.Count - 1].index) - TileGroupD[0].index].gameObject;
			                        }
			                        else
			                        {
                                        go = TileGroupE[GetRandomIndex(TileGroupE[0].index, TileGroupE[TileGroupE.Count - 1].index) - TileGroupE[0].index].gameObject;
			                        }
			                    }
			                    break;
			            }
			        }
			        break;
				case MissionType.TYPE_HAPPY:
					{
						if(rr % 10 < 3)
						{
                            go = TileGroupA[GetRandomIndex(TileGroupA[0].index, TileGroupA[TileGroupA.Count - 1].index)].gameObject;
                        }
						else if(rr % 10 < 7)
						{
                            go = TileGroupB[GetRandomIndex(TileGroupB[0].index, TileGroupB[TileGroupB.Count - 1].index) - TileGroupB[0].index].gameObject;
                        }
                        else
                        {
                            go = TileGroupC[GetRandomIndex(TileGroupC[0].index, TileGroupC[TileGroupC.Count - 1].index) - TileGroupC[0].index].gameObject;
                        }
					}
					break;
			}
            go.SetActive(true);
            go.transform.parent = tilegroup.transform;
            go.transform.localScale = Vector3.one;
            // The new tile goes on top: the lowest tile's y, plus the middle tile's height, plus
            // the new tile's height, matching the spacing used in Start.
            go.transform.localPosition = new Vector3(-9.75f, TileList[0].transform.localPosition.y + TileList[1].height + (go.GetComponent<InfinityFlyBlock>().height), 0);

            //ペアリング
            objects = null;
            // Objects on the recycled tile are reset for another pass.
            objects = GameObject.FindGameObjectsWithTag("Object");
            for (int i = 0; i < objects.Length; i++)
            {
                if (objects[i].GetComponent<ObjectController>() != null)
                {
                    objects[i].GetComponent<ObjectController>().Init();
                }
            }

            switch (game_type) {
				case MissionType.TYPE_INFINITY:
					{
						bool g = false;
						bool h = false;
						// Each threshold is checked only when a tile recycles and moves up by one
						// step, so a long tile can cover more than one step of distance but still
						// earns a single bonus.
						if(mitter > patternMitter) {
							patternMitter += 200;
							// Picks one of six HUD patterns.
							int r = Random.Range(0, 9999) % 6;
							hud.SetPattern(r);
						}

						if(mitter > bonusGemMitter) {
							bonusGemMitter += 50;
							g = true;
						}
						if(mitter > bonusHeartMitter) {
							bonusHeartMitter += 500;
							h = true;
						}
						// g and h ask the new tile to carry a bonus gem or heart.
						go.GetComponent<InfinityFlyBlock>().Init(g, h);
					}
					break;
				case MissionType.TYPE_HAPPY:
					{
						go.GetComponent<InfinityFlyBlock>().InitHappy();
					}

					break;
					
			}

			// The new tile joins the list so GetRandomIndex will not pick it again while it is on
			// screen.
			TileList.Add(go.GetComponent<InfinityFlyBlock>());
		}
	}


	/// <summary>
	/// Returns a global tile index in [min, max], including max, because Random.Range's integer
	/// form excludes its upper bound. It keeps drawing until the result matches no tile in
	/// TileList, so a tile already on screen is not reused.
	/// </summary>
	private int GetRandomIndex(int min, int max) {
		bool f = true;
		int rr = 0;
		while(f) {
			rr = Random.Range(min, max + 1);
			for(int i=0;i<TileList.Count;i++) {
				// A match sets f to true and stops the scan; only a full pass with no match leaves
				// f false and ends the loop.
				if(rr == TileList[i].index) {
					f = true;
                    break;
				}
                else {
					f = false;
				}
			}
		}
		return rr;
	}

	//ポイント加算
	public bool GetPoint(int n = 1) {
		// No points are given once the balloon is dead or has the isOil flag; false tells the
		// caller the pickup was refused.
		if(balloon._state == BalloonController.BalloonState.STATE_DEATH || balloon.isOil) {
			return false;
		}

		point += n;
		hud.AddPoint();

		// Zero or negative amounts still change the score but play no effect.
		if(n > 0) {
			balloon.AirEffectStart();
		}

		// The pickup animation is skipped during the damage state so it does not replace the
		// damage animation.
		if(balloon._state != BalloonController.BalloonState.STATE_DAMAGE) {
			balloon.SetAnimation("balloonAirGet");
		}


		return true;
	}
	//ジェムのピース加算
	public void GetGemPiece() {
		hud.AddGemPiece();
		gempicec++;

		if(balloon._state != BalloonController.BalloonState.STATE_DAMAGE) {
			balloon.SetAnimation("balloonFlowerGet");
		}

		// Voice set 0 or 1 picks which pickup voice plays; any other value plays no voice.
		if(Envirement.Instance.isVoice == 0) {
			PlaySFX(SFXController.SFXTYPE.VOICE_GETWATER, false, false);
		}
		if(Envirement.Instance.isVoice == 1) {
			PlaySFX(SFXController.SFXTYPE.VOICE2_GETWATER, false, false);
		}
	}
	//ジェム加算
	public void GetGem(int n) {
		// Passed straight to the HUD; no balloon state is checked here.
		hud.AddGem(n);
	}
	//ライフpickup
	public void GetHeart(int n) {
		hud.AddHeart(n);
	}

	//ライフ加算
	public bool AddHeart(int n = 1) {
		// Uses the same death and oil guard as GetPoint.
		if(balloon._state == BalloonController.BalloonState.STATE_DEATH || balloon.isOil) {
			return false;
		}

		heartCount += n;

		if(n > 0) {
			balloon.WaterEffectStart();
		}

		if(balloon._state != BalloonController.BalloonState.STATE_DAMAGE) {
			balloon.SetAnimation("balloonFlowerGet");
		}

		if(Envirement.Instance.isVoice == 0) {
			PlaySFX(SFXController.SFXTYPE.VOICE_GETWATER, false, false);
		}
		if(Envirement.Instance.isVoice == 1) {
			PlaySFX(SFXController.SFXTYPE.VOICE2_GETWATER, false, false);
		}

		return true;
	}

	//ダメージ
	public bool DamageEvent(Vector3 v) {
		// Hits are ignored while the balloon is dead or still in its damage state, so damage does
		// not stack.
		if(balloon._state == BalloonController.BalloonState.STATE_DEATH) {
			return false;
		}
		if(balloon._state == BalloonController.BalloonState.STATE_DAMAGE) {
			return false;
		}
		balloon.StartDamage(v);
		// Both steering arrows are hidden when the balloon is hit.
		hud.ArrowUISet(true, Vector3.zero, Vector3.zero);
		hud.ArrowRUISet(true, Vector3.zero, Vector3.zero);
		return true;
	}

	//凍結
	public bool FrozenEvent(float t) {
		if(balloon._state == BalloonController.BalloonState.STATE_DEATH) {
			return false;
		}
		// Frozen and cement both use SetFrozen for t; only the flag tells them apart.
		balloon.SetFrozen(t, true);
		return true;
	}
	//粘着
	public bool CementEvent(float t) {
		if(balloon._state == BalloonController.BalloonState.STATE_DEATH) {
			return false;
		}
		balloon.SetFrozen(t, false);
		return true;
	}


	//一時停止
	public void SetTimeStop(bool b) {
		// Searches the scene again on every call, so objects created since the last call are also
		// reached.
		objects = null;
		objects = GameObject.FindGameObjectsWithTag("Object");
		for(int i=0;i<objects.Length;i++) {
			ObjectController oc = objects[i].GetComponent<ObjectController>();
			if(oc != null) {
				oc.TimeStop(b);
			}
		}
	}

	//一時停止
	public void PauseGame(bool b) {
		isPause = b;
		SetTimeStop(isPause);
		// Making the balloon kinematic stops physics from moving it while paused.
		balloon.GetComponent<Rigidbody2D>().isKinematic = isPause;	//物理法則無視

		if(isPause) {
			hud.ArrowDelete();
		}

	}

	//スタート
	public void StartGame() {
		balloon.SetBalloonControll(true);
		isStart = true;
	}


	//ゲームオーバー
	public void SetGameOver() {
		balloon.SetDeath(Vector3.zero);
		hud.ArrowDelete();
		// Started by name, so the coroutine's first step (isStart = false) runs before this call
		// returns.
		StartCoroutine("GameOver");
	}

	//GameOver
	private IEnumerator GameOver() {
		// Clearing isStart stops scrolling, the timer and touch input at once, while physics and
		// objects keep running for the 5-second wait.
		isStart = false;
		yield return new WaitForSeconds(5.0f);
		SetTimeStop(true);
		balloon.body.isKinematic = true;	//物理法則無視
		hud.ArrowDelete();
		hud.SetResult();
	}


	//ＳＥ再生
	public void PlaySFX(AudioClip clip, bool isLoop = false, bool isOverlap = true) {
		// The overlap flag applies only to one-shot playback; looping ignores it.
		if(isLoop) {
			sfx.PlayLoop(clip, 0);
		}
		else {
			sfx.PlayOneShot(clip, isOverlap, 0f);
		}
	}
	public void PlaySFX(SFXController.SFXTYPE t, bool isLoop = false, bool isOverlap = true) {
		if(isLoop) {
			sfx.PlayLoop(t, 0);
		}
		else {
			sfx.PlayOneShot(t, isOverlap, 0f);
		}
	}
	//ＳＥストップ
	public void StopSFX(AudioClip clip) {
		sfx.StopSFX(clip);
	}
}
