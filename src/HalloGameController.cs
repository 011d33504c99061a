/*
 * Runs one play session of a side-scrolling balloon game, and the balloon dies when its air runs
 * out. Start sets air, applies avatar abilities, numbers the pooled tiles and lays out three of
 * them. Each frame while started, Update drains air by balloon state and scrolls the tiles.
 * MoveToTile recycles the left tile and picks the next one from the A–D groups by level. Pickup
 * and hazard objects call the public event methods, and SetGameOver runs the GameOver coroutine,
 * which freezes the scene after five seconds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class HalloGameController : MonoBehaviour {
  public enum MissionLevel {
    LEVEL1, LEVEL2, LEVEL3, LEVEL4, LEVEL5, 
    LEVEL6, LEVEL7, LEVEL8, LEVEL9, COUNT
  }
  /// <summary>
  /// Current difficulty step, which only MoveToTile advances; its int value indexes levelUpMitter,
  /// so it never goes past LEVEL9 (index 8).
  /// </summary>
  MissionLevel level;
  [SerializeField]
  GameObject tilegroup;
  [SerializeField]
  GameObject tileObjects;
  [SerializeField]
  List<HalloBlock> TileGroupA = new List<HalloBlock> ();
  [SerializeField]
  List<HalloBlock> TileGroupB = new List<HalloBlock> ();
  [SerializeField]
  List<HalloBlock> TileGroupC = new List<HalloBlock> ();
  [SerializeField]
  List<HalloBlock> TileGroupD = new List<HalloBlock> ();
  [SerializeField]
  List<HalloBlock> TileList = new List<HalloBlock> ();
  [SerializeField]
  HalloBlock defaultTile;
  public float tileMoveSpeed = 1.5f;
  public GameObject deadGhost;
  Vector3 deathVec = Vector3.zero;
  /// <summary>
  /// Distance thresholds, one per level; passing the entry for the current level moves to the next
  /// level.
  /// </summary>
  float[] levelUpMitter = new float[9] { 200, 400, 600, 800, 1000, 1300, 1600, 1900, 2200 };
  GameObject[] objects;
  public HalloHUDController hud;
  public HalloBalloonController balloon;

  [SerializeField]
  SFXController sfx;
  [SerializeField]
  AudioClip warning_sfx;

  [SerializeField]
  AudioSource bgm;
  GameObject cameraParent;
  bool camSheke = false;

  public float airBuild = 1f;
  public float moveSpeed = 1f;
  public int getAir = 0;
  public int air = 0;
  float airTimer = 0f;
  public int gempicec = 0;
  public int heartCount = 0;
  /// <summary>
  /// Distance at which the next tile is spawned with a bonus gem; it moves up by 30 each time it is
  /// used.
  /// </summary>
  float bonusGemMitter = 30f;
  float bonusHeartMitter = 300f;
  public float mitter = 0;
  public int score = 0;
  public float PlayTime = 0;
  bool isCamMove = false;
  bool isGameOver = false;
  bool isBalloonMove = false;
  bool isWarning = false;
  public bool isStart = false;
  public bool isPause = false;
  /// <summary>
  /// Sets the camera distance from the aspect ratio scaled by 10 and truncated: 1280x800 gives 16
  /// (-9.8), 1024x768 gives 13 (-11.8), and 1920x1080 gives 17, which falls to the default of -9.
  /// </summary>
  void Awake () {
    GameObject group = new GameObject ("Effects");
    group.transform.position = Vector3.zero;
    group.tag = "Effects";
    cameraParent = Camera.main.transform.parent.gameObject;
    float aspect = (float)Screen.width / (float)Screen.height;
    if((int)(aspect * 10f) == 16){
      Camera.main.transform.localPosition = new Vector3(0f, 0f, -9.8f);
      deadGhost.transform.localPosition = new Vector3(-9.5f, 0f, 0f);
    }
    else if((int)(aspect * 10f) == 13){
      Camera.main.transform.localPosition = new Vector3(0f, 0f, -11.8f);
      deadGhost.transform.localPosition = new Vector3(-9.5f, 0f, 0f);
    }
    else{
      Camera.main.transform.localPosition = new Vector3(0f, 0f, -9f);
      deadGhost.transform.localPosition = new Vector3(-9.5f, 0f, 0f);
    }
    // Logs whatever MissionInit returns for this mission path.
    Debug.Log (GetComponent<PrefabController>().MissionInit("Date/HalloFly_build"));
    tileObjects.SetActive(false);
  }

  void Start () {
    Envirement.Instance.FocusClear ();
    Envirement.Instance.PushFocus (Envirement.Focus.INGAME);
    // Starting air is the player's max air scaled by the avatar's default fraction and rounded,
    // e.g. 100 * 0.75 gives 75.
    air = Mathf.RoundToInt(Envirement.Instance.playerInfo.maxAir * Envirement.Instance.GetSelectAvatar ().defaultAir);
    airTimer = 0f;
    gempicec    = 0;
    heartCount  = 0;
    if (bgm != null && Envirement.Instance.isBGM) {
      bgm.Play ();
    }
    hud.Init();
    balloon.Init();
    for (int i = 0; i < Envirement.Instance.GetSelectAvatar ().ability.Count; i++) {
      Ability ab = Envirement.Instance.GetSelectAvatar ().ability[i];
      if(ab != null){
        if(ab.type == Ability.AbilityType.AIR_BUILDUP){
          // An AIR_BUILDUP value of 20 gives airBuild 0.8, so the air timer fills 20% slower and
          // air drains more slowly.
          this.airBuild = 1f - (ab.GetValue () * 0.01f);
        }
        if(ab.type == Ability.AbilityType.MOVE_SPEEDUP){
          this.moveSpeed = 1f + (ab.GetValue () * 0.01f);
        }
      }
    }
    // Gives the tiles one run of consecutive indices across groups A, B, C and D. With 5 A tiles
    // and 4 B tiles, A gets 0–4 and B gets 5–8. Because of this, an A index is also its list
    // position, while other groups subtract their first index.
    idx = 0;
    for (int i = 0; i < TileGroupA.Count; i++) {
      TileGroupA[i].index = idx;
      ++idx;
    }
    for (int i = 0; i < TileGroupB.Count; i++) {
      TileGroupB[i].index = idx;
      ++idx;
    }
    for (int i = 0; i < TileGroupC.Count; i++) {
      TileGroupC[i].index = idx;
      ++idx;
    }
    for (int i = 0; i < TileGroupD.Count; i++) {
      TileGroupD[i].index = idx;
      ++idx;
    }
    deadGhost.SetActive (false);
    float xpos = 0;
    // Lays out the opening three tiles from x = -12: a fresh copy of the default tile, then two
    // pooled A tiles. Each x is the previous x plus the previous tile's width.
    for (int i = 0; i < 3; i++) {
      GameObject tile = null;
      if(i == 0){
        tile = Instantiate(defaultTile.gameObject) as GameObject;
      }
      else{
        tile = TileGroupA[GetRandomIndex(TileGroupA[0].index, TileGroupA[TileGroupA.Count-1].index)].gameObject;
      }
      TileList.Add(tile.GetComponent<HalloBlock>());
      tile.SetActive(true);
      tile.transform.parent = tilegroup.transform;
      tile.transform.localScale = Vector3.one;
      if(i > 0){
        xpos += this.TileList[Mathf.Clamp(i-1, 0, 3)].width;
      }
      tile.transform.localPosition = new Vector3 (-12f + xpos, 9.75f, 0f);
      tile.GetComponent<HalloBlock>().Init(0, false, false);
    }
  }
  void Update () {
    // Applied every frame, so the 60 fps target holds even if something else changes it.
    Application.targetFrameRate = 60;
    if (Input.GetKeyDown(KeyCode.Escape) && !isPause && Envirement.Instance.isFocus == Envirement.Focus.INGAME) {
      hud.Pause();
    }
    // Keeps the music in step with the BGM setting, which can change while the game runs.
    if (bgm != null) {
      if (Envirement.Instance.isBGM && !bgm.isPlaying) {
        bgm.Play ();
      }
      if (!Envirement.Instance.isBGM && bgm.isPlaying) {
        bgm.Stop ();
      }
    }
    if (isPause)
      return;
    if (isStart) {
      // Air drains only while the balloon is in none of these four states; in them the timer and
      // the air checks are skipped entirely.
      if (balloon._state != BalloonController.BalloonState.STATE_FROZEN &&
         balloon._state != BalloonController.BalloonState.STATE_CLEAR &&
         balloon._state != BalloonController.BalloonState.STATE_DEATH &&
         balloon._state != BalloonController.BalloonState.STATE_IMMORTAL) {
        
        // Drain multipliers are 2x while the player is touching, 5x during damage, and 1x when
        // idle or holding. With airBuild 1 and touching, one air is lost every half second.
        if(isBalloonMove){
          airTimer += (Time.deltaTime * 2f) * airBuild;
        }
        else if(balloon._state == BalloonController.BalloonState.STATE_DAMAGE){
          airTimer += (Time.deltaTime * 5f) * airBuild;
        }
        else if(balloon._state == BalloonController.BalloonState.STATE_IDLE){
          airTimer += Time.deltaTime * airBuild;        
        }
        else if(balloon._state == BalloonController.BalloonState.STATE_HOLD){
          airTimer += Time.deltaTime * airBuild;
        }
        // Air from 1 to 9 is the warning range. The isWarning flag makes the looping alert start
        // only once rather than every frame.
        if (air > 0 && air < 10) {
          if(!isWarning){
            isWarning = true;
            PlaySFX(warning_sfx, true, false);
          }
          balloon.SetAlert(true);
          hud.SetWarning(true);
        } else {
          // Air at zero ends the game once. The return also skips MoveToTile, so the scrolling
          // stops on this frame.
          if (air <= 0 && !isGameOver) {
            isGameOver = true;
            hud.ArrowUISet(true, Vector3.zero, Vector3.zero);
            hud.ArrowRUISet(true, Vector3.zero, Vector3.zero);
            SetGameOver();
            return;
          }else if(balloon._state != BalloonController.BalloonState.STATE_DEATH){
            if(isWarning){
              isWarning = false;
              StopSFX(warning_sfx);
            }
            balloon.SetAlert(false);
            hud.SetWarning(false);
          }
        }
        // At most one unit of air is taken per frame, and any excess time on the timer carries
        // over.
        if(airTimer > 1f){
          airTimer -= 1;
          air --;
          hud.air.AddCount(-1);
          balloon.ConsumeAir();
        }
      }
      MoveToTile();
      PlayTime += Time.deltaTime;
    }
  }
  void FixedUpdate(){
    if(isPause){
      return;
    }
    if (isStart) {
      TouchEvent();
    }
  }

  /// <summary>
  /// Runs from FixedUpdate. A touch that hits any collider on the UI layer is ignored, so HUD
  /// buttons do not push the balloon. One touch shows one arrow and two touches show both. Going
  /// from some touches to none clears the moving state and the arrows. tnum keeps the previous
  /// count for that check.
  /// </summary>
  void TouchEvent(){
    if (Input.touchCount == 1) {
      Touch t = Input.GetTouch(0);
      bool deviceCheck = false;
      RaycastHit[] hits = Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay (t.position));
      for(int i = 0; i < hits.Length; i++){
        if(LayerMask.NameToLayer("UI") == hits[i].collider.gameObject.layer){
          deviceCheck = true;
        }
      }
      if(!deviceCheck){
        isBalloonMove = true;
        balloon.AddForce(Input.mousePosition);
        hud.ArrowUISet(false, t.position, balloon.transform.position);
        hud.ArrowRUISet(true, Vector3.zero, Vector3.zero);
      }
    }
    else if (Input.touchCount >= 2) {
      Touch t1 = Input.GetTouch(0);
      Touch t2 = Input.GetTouch(1);
      bool deviceCheck = false;
      RaycastHit[] hits = Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay (t1.position));
      for(int i = 0; i < hits.Length; i++){
        if(LayerMask.NameToLayer("UI") == hits[i].collider.gameObject.layer){
          deviceCheck = true;
        }
      }
      if(!deviceCheck){
        isBalloonMove = true;
        balloon.AddForce(Input.mousePosition);
        hud.ArrowUISet(false, t1.position, balloon.transform.position);
        hud.ArrowRUISet(false, t2.position, balloon.transform.position);
      }
    }
    else if (Input.touchCount == 0) {
      if(tnum > 0){
        isBalloonMove = false;
        hud.ArrowUISet(true, Vector3.zero, Vector3.zero);
        hud.ArrowRUISet(true, Vector3.zero, Vector3.zero);
      }
    }
    tnum = Input.touchCount;
  }
  /// <summary>
  /// Scrolls the tiles, adds the same distance to mitter, and raises the level and speed at each
  /// threshold. At 205 during LEVEL1, the level becomes LEVEL2 and the speed goes from 1.5 to 1.6.
  /// </summary>
  void MoveToTile(){
    tilegroup.transform.localPosition -= Vector3.right * tileMoveSpeed * Time.deltaTime;
    mitter += tileMoveSpeed * Time.deltaTime;
    hud.SetMitter(mitter);
    if(mitter > this.levelUpMitter[(int)level]){
      if((int)level < 8){
        level ++;
        tileMoveSpeed += 0.1f;
      }
    }
    // Recycles the left tile once the group has moved past its width plus 60% of the next tile's
    // width. The group moves right by that width and the remaining tiles move left by it, so
    // nothing visibly jumps.
    if(tilegroup.transform.localPosition.x <= -(TileList[0].width + (TileList[1].width * 0.6f))){
      float w = TileList[0].width;
      tilegroup.transform.localPosition += Vector3.right * w;
      TileList[0].transform.parent = tileObjects.transform;
      TileList[0].transform.localPosition = Vector3.zero;
      TileList[0].gameObject.SetActive(false);
      TileList[0] = null;
      TileList.RemoveAt(0);
      for(int i = 0; i < TileList.Count; i++){
        TileList[i].transform.localPosition -= Vector3.right * w;
      }
      //Create
      GameObject tile = null;
      // The last digit of r picks the group by level. At LEVEL2, digits 0–5 give A and 6–9 give B.
      // Later levels shift the weight toward C and D, and LEVEL9 uses the final else branch.
      int r = UnityEngine.Random.Range(0, 9999);
      if(level == MissionLevel.LEVEL1){
        tile = TileGroupA[GetRandomIndex(TileGroupA[0].index, TileGroupA[TileGroupA.Count-1].index)].gameObject;
      }
      else if(level == MissionLevel.LEVEL2){
        if(r % 10 < 6) tile = TileGroupA[GetRandomIndex(TileGroupA[0].index, TileGroupA[TileGroupA.Count-1].index)].gameObject;
        else tile = TileGroupB[GetRandomIndex(TileGroupB[0].index, TileGroupB[TileGroupB.Count-1].index)-TileGroupB[0].index].gameObject;
      }
      else if(level == MissionLevel.LEVEL3){
        if(r % 10 < 5) tile = TileGroupA[GetRandomIndex(TileGroupA[0].index, TileGroupA[TileGroupA.Count-1].index)].gameObject;
        else if(r % 10 < 9) tile = TileGroupB[GetRandomIndex(TileGroupB[0].index, TileGroupB[TileGroupB.Count-1].index)-TileGroupB[0].index].gameObject;
        else tile = TileGroupC[GetRandomIndex(TileGroupC[0].index, TileGroupC[TileGroupC.Count-1].index)-TileGroupC[0].index].gameObject;
      }
      else if(level == MissionLevel.LEVEL4){
        if(r % 10 < 3) tile = TileGroupA[GetRandomIndex(TileGroupA[0].index, TileGroupA[TileGroupA.Count-1].index)].gameObject;
        else if(r % 10 < 8) tile = TileGroupB[GetRandomIndex(TileGroupB[0].index, TileGroupB[TileGroupB.Count-1].index)-TileGroupB[0].index].gameObject;
        else tile = TileGroupC[GetRandomIndex(TileGroupC[0].index, TileGroupC[TileGroupC.Count-1].index)-TileGroupC[0].index].gameObject;
      }
      else if(level == MissionLevel.LEVEL5){
        if(r % 10 < 1) tile = TileGroupA[GetRandomIndex(TileGroupA[0].index, TileGroupA[TileGroupA.Count-1].index)].gameObject;
        else if(r % 10 < 7) tile = TileGroupB[GetRandomIndex(TileGroupB[0].index, TileGroupB[TileGroupB.Count-1].index)-TileGroupB[0].index].gameObject;
        else if(r % 10 < 9) tile = TileGroupC[GetRandomIndex(TileGroupC[0].index, TileGroupC[TileGroupC.Count-1].index)-TileGroupC[0].index].gameObject;
        else tile = TileGroupD[GetRandomIndex(TileGroupD[0].index, TileGroupD[TileGroupD.Count-1].index)-TileGroupD[0].index].gameObject;
      }
      else if(level == MissionLevel.LEVEL6){
        if(r % 10 < 4) tile = TileGroupB[GetRandomIndex(TileGroupB[0].index, TileGroupB[TileGroupB.Count-1].index)-TileGroupB[0].index].gameObject;
        else if(r % 10 < 8) tile = TileGroupC[GetRandomIndex(TileGroupC[0].index, TileGroupC[TileGroupC.Count-1].index)-TileGroupC[0].index].gameObject;
        else tile = TileGroupD[GetRandomIndex(TileGroupD[0].index, TileGroupD[TileGroupD.Count-1].index)-TileGroupD[0].index].gameObject;
      }
      else if(level == MissionLevel.LEVEL7){
        if(r % 10 < 2) tile = TileGroupB[GetRandomIndex(TileGroupB[0].index, TileGroupB[TileGroupB.Count-1].index)-TileGroupB[0].index].gameObject;
        else if(r % 10 < 6) tile = TileGroupC[GetRandomIndex(TileGroupC[0].index, TileGroupC[TileGroupC.Count-1].index)-TileGroupC[0].index].gameObject;
        else tile = TileGroupD[GetRandomIndex(TileGroupD[0].index, TileGroupD[TileGroupD.Count-1].index)-TileGroupD[0].index].gameObject;
      }
      else if(level == MissionLevel.LEVEL8){
        if(r % 10 < 1) tile = TileGroupB[GetRandomIndex(TileGroupB[0].index, TileGroupB[TileGroupB.Count-1].index)-TileGroupB[0].index].gameObject;
        else if(r % 10 < 4) tile = TileGroupC[GetRandomIndex(TileGroupC[0].index, TileGroupC[TileGroupC.Count-1].index)-TileGroupC[0].index].gameObject;
        else tile = TileGroupD[GetRandomIndex(TileGroupD[0].index, TileGroupD[TileGroupD.Count-1].index)-TileGroupD[0].index].gameObject;
      }
      else{
        if(r % 10 < 1) tile = TileGroupA[GetRandomIndex(TileGroupA[0].index, TileGroupA[TileGroupA.Count-1].index)].gameObject;
        else if(r % 10 < 2) tile = TileGroupB[GetRandomIndex(TileGroupB[0].index, TileGroupB[TileGroupB.Count-1].index)-TileGroupB[0].index].gameObject;
        else if(r % 10 < 5) tile = TileGroupC[GetRandomIndex(TileGroupC[0].index, TileGroupC[TileGroupC.Count-1].index)-TileGroupC[0].index].gameObject;
        else tile = TileGroupD[GetRandomIndex(TileGroupD[0].index, TileGroupD[TileGroupD.Count-1].index)-TileGroupD[0].index].gameObject;
      }
      tile.SetActive(true);
      tile.transform.parent = tilegroup.transform;
      tile.transform.localScale = Vector3.one;
      // After the removal two tiles remain, so the new tile goes to the right of both: the first
      // tile's x plus both widths.
      tile.transform.localPosition = new Vector3 (TileList[0].transform.localPosition.x + TileList[0].width + TileList[1].width, 9.75f, 0f);
      bool m = false;
      bool h = false;
      // At most one gem bonus and one heart bonus are given per spawned tile. If the distance has
      // jumped past several thresholds, the later tiles catch up one step at a time.
      if (mitter > bonusGemMitter) {
        this.bonusGemMitter += 30f;
        m = true;
      }

      if (mitter > bonusHeartMitter) {
        this.bonusHeartMitter += 300f;
        h = true;
      }
      tile.GetComponent<HalloBlock>().Init(0, m, h);
      TileList.Add(tile.GetComponent<HalloBlock>());

    }
  }
  int idx = 0;
  int tnum = 0;
  /// <summary>
  /// Picks a random index in min..max that no on-screen tile holds, retrying up to 99 times. After
  /// that it starts at min and steps past the on-screen indices it meets in list order. The result
  /// is clamped to max.
  /// </summary>
  int GetRandomIndex(int min, int max){
    bool check = true;
    int r = 0;
    int c = 0;
    while(check){
      ++c;
      if (c < 100) {
        r = UnityEngine.Random.Range (min, max + 1);
        for (int i = 0; i < TileList.Count; i++) {
          if (r == TileList [i].index) {
            check = true;
            break;
          } else {
            check = false;
          }
        }
      }
      else{
        check = false;
        r = min;
        for(int i = 0; i < TileList.Count; i++){
          if(r == TileList [i].index) r++;
        }
      }
    }
    return Mathf.Clamp(r, min, max);
  }
  /// <summary>
  /// Returns false, and changes nothing, when the balloon is dead, cleared, oiled or already at max
  /// air. getAir counts successful pickups, not the amount of air added.
  /// </summary>
  public bool GetAir(int n = 1){
    if (balloon._state == BalloonController.BalloonState.STATE_DEATH || balloon._state == BalloonController.BalloonState.STATE_CLEAR || balloon.isOil) {
      return false;
    }
    if (air == Envirement.Instance.playerInfo.maxAir)
      return false;
    else {
      getAir ++;
      // The stored air is clamped to max, so with air 95, max 100 and n 10 it becomes 100.
      air = Mathf.Clamp (air + n, 0, Envirement.Instance.playerInfo.maxAir);
      hud.air.AddCount (n);
      if (n > 0)
        balloon.AirEffectStart ();
      if (balloon._state != BalloonController.BalloonState.STATE_DAMAGE)
        balloon.SetAnimation ("balloonAirGet");
      return true;
    }
  }
  public void GetGemPiece(){
    if (balloon._state != BalloonController.BalloonState.STATE_DEATH && !balloon.isOil) {
      hud.AddGemPiece ();
      gempicec ++;
      if (balloon._state != BalloonController.BalloonState.STATE_DAMAGE)
        balloon.SetAnimation ("balloonFlowerGet");
      // Voice setting 0 or 1 picks the voice set; any other value plays no voice.
      if (Envirement.Instance.isVoice == 0) {
        PlaySFX (SFXController.SFXTYPE.VOICE_GETWATER, false, false);
      }
      if (Envirement.Instance.isVoice == 1) {
        PlaySFX (SFXController.SFXTYPE.VOICE2_GETWATER, false, false);
      }
    }
  }
  public void GetGem(int n){
    hud.AddGem(n);
  }
  public void GetHeart(int n){
    hud.AddHeart(n);
  }
  /// <summary>
  /// Returns whether the heart was counted; a dead or oiled balloon refuses it.
  /// </summary>
  public bool AddHeart(int n = 1){
    if (balloon._state != BalloonController.BalloonState.STATE_DEATH && !balloon.isOil) {
      heartCount += n;
      if (n > 0)
        balloon.WaterEffectStart ();
      if(balloon._state != BalloonController.BalloonState.STATE_DAMAGE)
        balloon.SetAnimation("balloonFlowerGet");
      if(Envirement.Instance.isVoice == 0){
        PlaySFX(SFXController.SFXTYPE.VOICE_GETWATER, false, false);
      }
      if(Envirement.Instance.isVoice == 1){
        PlaySFX(SFXController.SFXTYPE.VOICE2_GETWATER, false, false);
      }
      return true;
    }
    return false;
  }
  /// <summary>
  /// Empties the air and stores the hit direction. The next Update sees air at zero and calls
  /// SetGameOver, which passes deathVec to the balloon. A shield or one of the four excluded states
  /// blocks all of this.
  /// </summary>
  public void DeathEvent(Vector3 v){
    if (!balloon.isShield) {
      if (balloon._state != BalloonController.BalloonState.STATE_FROZEN &&
        balloon._state != BalloonController.BalloonState.STATE_CLEAR &&
        balloon._state != BalloonController.BalloonState.STATE_DEATH && 
        balloon._state != BalloonController.BalloonState.STATE_IMMORTAL) {
        balloon.body.gravityScale = 1f;
        deathVec = v;
        hud.air.AddCount (-air);
        air = 0;
        hud.ArrowUISet (true, Vector3.zero, Vector3.zero);
        hud.ArrowRUISet (true, Vector3.zero, Vector3.zero);
      }
    }
  }
  /// <summary>
  /// Returns true only if damage started. Gravity is raised to at least 1 so the balloon falls
  /// during the damage.
  /// </summary>
  public bool DamageEvent(Vector3 v){
    if(balloon._state != BalloonController.BalloonState.STATE_DEATH && 
       balloon._state != BalloonController.BalloonState.STATE_DAMAGE && 
       balloon._state != BalloonController.BalloonState.STATE_CLEAR && 
       balloon._state != BalloonController.BalloonState.STATE_FROZEN && 
       balloon._state != BalloonController.BalloonState.STATE_IMMORTAL && 
       !balloon.isShield){
      if(balloon.body.gravityScale < 1f){
        balloon.body.gravityScale = 1f;
      }
      balloon.StartDamage(v);
      hud.ArrowUISet(true, Vector3.zero, Vector3.zero);
      hud.ArrowRUISet(true, Vector3.zero, Vector3.zero);
      return true;
    }
    return false;
  }
  /// <summary>
  /// FrozenEvent and CementEvent make the same SetFrozen call and differ only in the flag passed.
  /// </summary>
  public bool FrozenEvent(float t){
    if(balloon._state != BalloonController.BalloonState.STATE_DEATH){
      balloon.SetFrozen(t, true);
      return true;
    }
    return false;
  }
  public bool CementEvent(float t){
    if(balloon._state != BalloonController.BalloonState.STATE_DEATH){
      balloon.SetFrozen(t, false);
      return true;
    }
    return false;
  }
  /// <summary>
  /// Searches for objects tagged "Object" on every call, so objects spawned since the last call are
  /// also stopped or restarted.
  /// </summary>
  public void SetTimeStop(bool b){
    objects = null;
    objects = GameObject.FindGameObjectsWithTag("Object");
    for (int i = 0; i < objects.Length; i++) {
      ObjectController o = objects [i].GetComponent<ObjectController>();
      if(o != null)
        o.TimeStop (b);
    }
  }
  /// <summary>
  /// Making the balloon kinematic holds its physics still while paused; Update and FixedUpdate
  /// return early while isPause is true.
  /// </summary>
  public void PauseGame(bool b){
    isPause = b;
    SetTimeStop(isPause);
    balloon.GetComponent<Rigidbody2D>().isKinematic = isPause;
    if(isPause)
      hud.ArrowDelete();
    if(isPause){
      sfx.AllStop();
    }
    else{
      sfx.AllPlay();
    }
    balloon.SetPause(isPause);
  }
  /// <summary>
  /// Setting isStart enables air drain, scrolling and touch handling.
  /// </summary>
  public void StartGame(){
    balloon.SetBalloonControll (true);
    this.isStart = true;
    deadGhost.SetActive (true);
    deadGhost.GetComponent<HalloDeathGhostObject> ().Init ();
  }
  public void SetGameOver(){
    if(isWarning){
      isWarning = false;
      StopSFX(warning_sfx);
    }
    balloon.SetDeath(deathVec);
    StartCoroutine ("GameOver");
  }
  /// <summary>
  /// Clearing isStart at once stops drain, scrolling and input. The scene is frozen and the result
  /// is shown only after the 5-second wait, which runs on scaled time.
  /// </summary>
  IEnumerator GameOver(){
    isStart = false;
    yield return new WaitForSeconds (5f);
    SetTimeStop(true);
    balloon.body.isKinematic = true;
    hud.ArrowDelete();
    hud.SetResult();
  }
  /// <summary>
  /// A looping clip always uses PlayLoop, so isOverlap matters only for one-shot clips.
  /// </summary>
  public void PlaySFX(AudioClip clip, bool isLoop = false, bool isOverlap = true){
    if (isLoop) {
      sfx.PlayLoop (clip, 0f);
    } else {
      sfx.PlayOneShot (clip, isOverlap, 0f);
    }
  }
  public void PlaySFX(SFXController.SFXTYPE t, bool isLoop = false, bool isOverlap = true){
    if (isLoop) {
      sfx.PlayLoop (t, 0f);
    } else {
      sfx.PlayOneShot (t, isOverlap, 0f);
    }
  }
  public void StopSFX(AudioClip clip){
    sfx.StopSFX (clip);
  }
  public void ShakeCamera(bool b){
    if (b) {
      camSheke = true;
      StartCoroutine (CameraShake());
    }else{
      camSheke = false;
    }
  }
  /// <summary>
  /// Swings the camera parent between +x and -x by a random 0.2–0.3 every 0.03 s while the flag
  /// holds. It then makes ten more swings, each 0.9 times the last, and returns to zero. The
  /// camera's own offset from Awake is left unchanged.
  /// </summary>
  IEnumerator CameraShake(){
    float power = 0f;
    Vector3 vec = Vector3.right;
    while (camSheke) {
      power = UnityEngine.Random.Range(0.2f, 0.3f);
      cameraParent.transform.localPosition = vec * power;
      vec = -vec;
      yield return new WaitForSeconds (0.03f);
    }
    for (int i = 0; i < 10; i++) {
      cameraParent.transform.localPosition = vec * power;
      vec = -vec;
      power *= 0.9f;
      yield return new WaitForSeconds (0.03f);
    }
    cameraParent.transform.localPosition = Vector3.zero;
    yield break;
  }
}
