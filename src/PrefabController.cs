/*
 * Builds a scene from a text layout file under Resources by instantiating prefabs and applying
 * settings read from the file. Init expects a first line of the form balloon:x,y,z that moves the
 * scene object named BalloonController. Each later line spawns one prefab and sets its transform,
 * child sprite colours and sort orders, child colliders, and fields on gameplay components.
 * MissionInit reads the same per-line token format but skips the first line entirely, and adds
 * parenting by name and one extra component setting. Both methods first empty the shared prefab
 * cache and then load every prefab through LoadResourcesFromCache, so a prefab named on several
 * lines is loaded from Resources only once per call.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// A MonoBehaviour that keeps only the prefab cache as state; nothing here runs by itself, so
/// another script must call Init or MissionInit to build a stage.
/// </summary>
public class PrefabController : MonoBehaviour {
    // メモリキャッシュ
    private Dictionary<string, GameObject> cache_ = new Dictionary<string, GameObject>();

    //--------------------------------------------------------------------------------
    // 初期化
    //--------------------------------------------------------------------------------
	public bool Init(string _path, string _path2)
	{
        // Clearing first means prefabs cached by an earlier Init or MissionInit call are dropped
        // and loaded again, and assets nothing else still references may be unloaded.
        ClearCache();

        // The prefab at _path2 is instantiated once before the layout file is read; the second
        // call in the next line is answered from the cache filled by this one. If the layout later
        // turns out to be missing or malformed, this instance stays in the scene even though Init
        // returns false.
        if (LoadResourcesFromCache(_path2) != null)
        {
            GameObject ground = GameObject.Instantiate(LoadResourcesFromCache(_path2)) as GameObject;

        }
        // Resources.Load gives null both when nothing exists at _path and when the asset there is
        // not a TextAsset; both cases end Init with false before any layout object is created.
        TextAsset file = Resources.Load(_path) as TextAsset;

        if (file == null) { return false; }

        TextReader reader = new StringReader(file.text);
		
		// Lines are split on '\n' alone, so with CRLF text a '\r' stays at the end of each line's
		// last token. An empty file yields a single empty line, which fails the balloon check and
		// returns false.
		string[] lines = reader.ReadToEnd ().Split ('\n');
        // Scratch array reused by every token branch below for the comma- or slash-separated parts
        // of a value.
        string[] value1;

        //balloon
        if (lines[0].Split(':')[0].Equals("balloon"))
        {
            // The header must read balloon:x,y,z, for example balloon:1.5,0,-2 gives localpos
            // ["1.5","0","-2"]. There is no count check, so fewer than three values throws
            // IndexOutOfRangeException out of Init instead of returning false.
            string[] localpos = lines[0].Split(':')[1].Split(',');
            // GameObject.Find matches by name and only finds active objects; if no active
            // BalloonController exists, Init returns false after the _path2 object has already
            // been spawned.
            GameObject obj = GameObject.Find("BalloonController");
            if (obj != null)
                obj.transform.position = new Vector3(Convert.ToSingle(localpos[0], CultureInfo.InvariantCulture), Convert.ToSingle(localpos[1], CultureInfo.InvariantCulture), Convert.ToSingle(localpos[2], CultureInfo.InvariantCulture));
            else
                return false;
        }
        else
        {
            // A first line that does not start with the key balloon stops Init before any layout
            // line is read.
            return false;
        }

        //オブジェクト配置
        for (int j = 1; j < lines.Length; j++)
        {
            // Every later line describes one object. The reference is reset here, so tokens only
            // act on the object created by a pt token earlier on the same line. Tokens placed
            // before pt, or on a line with no pt, find it null and are mostly ignored.
            GameObject _work_data = null;
            // A line looks like pt:Stage/Box|ps:1,2,0|rt:0,0,45|sc:1,1,1, and its tokens are
            // applied strictly left to right. A second pt on the same line replaces the target,
            // and the tokens after it act on the new instance.
            string[] colon = lines[j].Split('|');

            foreach (string col in colon)
            {
                // Only value[0] and value[1] are read, so anything after a second ':' in a token
                // is ignored.
                string[] value = col.Split(':');

                // Tokens without a ':' are skipped, which covers empty lines and an empty piece
                // after a trailing '|'. Unknown keys fall through the else-if chain and are
                // ignored. For pt, a path that does not load makes the cache lookup return null,
                // and Unity's Instantiate throws on a null original.
                if (value.Length > 1)
                {
                    //プレハブの読込
                    if (value[0].Equals("pt"))
                    {
                        // Instantiateによりオブジェクト生成
                        _work_data = GameObject.Instantiate(LoadResourcesFromCache(value[1])) as GameObject;
                    }
                    //表示位置の設定
                    else if (value[0].Equals("ps"))
                    {
                        // ps sets the world position from exactly three invariant-culture floats,
                        // for example ps:1.5,-2,0 gives (1.5, -2, 0). Any other count returns
                        // false even when no object exists yet, and objects already spawned are
                        // left in place.
                        value1 = value[1].Split(',');
                        if (value1.Length == 3)
                        {
                            if (_work_data != null)
                                _work_data.transform.position = new Vector3(Convert.ToSingle(value1[0], CultureInfo.InvariantCulture), Convert.ToSingle(value1[1], CultureInfo.InvariantCulture), Convert.ToSingle(value1[2], CultureInfo.InvariantCulture));
                        }
                        else
                            return false;
                    }
                    //回転角度の設定
                    else if (value[0].Equals("rt"))
                    {
                        Vector3 RotationPos = Vector3.zero;
                        // rt sets world Euler angles in degrees, so rt:0,0,90 turns the object a
                        // quarter turn about Z. It follows the same three-value rule as ps.
                        value1 = value[1].Split(',');
                        if (value1.Length == 3)
                        {
                            if (_work_data != null)
                                _work_data.transform.eulerAngles = new Vector3(Convert.ToSingle(value1[0], CultureInfo.InvariantCulture), Convert.ToSingle(value1[1], CultureInfo.InvariantCulture), Convert.ToSingle(value1[2], CultureInfo.InvariantCulture));
                        }
                        else
                            return false;
                    }
                    //表示サイズの設定
                    else if (value[0].Equals("sc"))
                    {
                        // sc writes localScale. Init never assigns a parent, so this is the scale
                        // relative to the scene root unless the prefab's own setup does otherwise.
                        value1 = value[1].Split(',');
                        if (value1.Length == 3)
                        {
                            if (_work_data != null)
                                _work_data.transform.localScale = new Vector3(Convert.ToSingle(value1[0], CultureInfo.InvariantCulture), Convert.ToSingle(value1[1], CultureInfo.InvariantCulture), Convert.ToSingle(value1[2], CultureInfo.InvariantCulture));
                        }
                        else
                            return false;
                    }
                    //子オブジェクトの色の設定
                    else if (value[0].Equals("cs"))
                    {
                        // cs gives one colour per SpriteRenderer, separated by '/', with each
                        // colour written as r,g,b,a in Unity's 0-1 range. For example
                        // cs:1,1,1,1/1,0,0,0.5 needs exactly two renderers and makes the second
                        // one half-transparent red.
                        value1 = value[1].Split('/');
                        // Unlike ps, rt and sc, these child-list tokens check for a spawned object
                        // before validating their value, so with no object they are skipped
                        // instead of failing.
                        if (_work_data != null)
                        {
                            // GetComponentsInChildren includes the object itself and walks the
                            // hierarchy depth first. It skips inactive children, so list entries
                            // map to active renderers in that order.
                            SpriteRenderer[] childSprite = _work_data.GetComponentsInChildren<SpriteRenderer>();
                            // A renderer count that differs from the number of colours returns
                            // false. A colour with other than four parts also returns false, but
                            // only after the earlier renderers in the list have already been
                            // recoloured.
                            if (childSprite.Length == value1.Length)
                            {
                                for (int i = 0; i < value1.Length; i++)
                                {
                                    string[] value2 = value1[i].Split(',');
                                    if (value2.Length == 4)
                                    {
                                        childSprite[i].color = new Color(Convert.ToSingle(value2[0], CultureInfo.InvariantCulture), Convert.ToSingle(value2[1], CultureInfo.InvariantCulture), Convert.ToSingle(value2[2], CultureInfo.InvariantCulture), Convert.ToSingle(value2[3], CultureInfo.InvariantCulture));
                                    }
                                    else
                                        return false;
                                }
                            }
                            else
                                return false;
                        }
                    }
                    //子オブジェクトの表示優先度設定
                    else if (value[0].Equals("cl"))
                    {
                        // cl gives '/'-separated integer sorting orders in renderer order, for
                        // example cl:0/5 for two renderers. A non-integer entry throws
                        // FormatException from Convert.ToInt32 instead of returning false.
                        value1 = value[1].Split('/');
                        if (_work_data != null)
                        {
                            SpriteRenderer[] childword = _work_data.GetComponentsInChildren<SpriteRenderer>();
                            if (childword.Length == value1.Length)
                            {
                                for (int i = 0; i < value1.Length; i++)
                                {
                                    childword[i].sortingOrder = Convert.ToInt32(value1[i]);
                                }
                            }
                            else
                                return false;
                        }
                    }
                    //子オブジェクトのコライダー有効設定
                    else if (value[0].Equals("cc"))
                    {
                        // cc takes enabled,isTrigger pairs per Collider2D, for example
                        // cc:True,False/False,True. Only the exact, case-sensitive text True turns
                        // a flag on; any other text turns it off.
                        value1 = value[1].Split('/');
                        if (_work_data != null)
                        {
                            Collider2D[] childCollider = _work_data.GetComponentsInChildren<Collider2D>();
                            if (childCollider.Length == value1.Length)
                            {
                                for (int i = 0; i < value1.Length; i++)
                                {
                                    string[] value2 = value1[i].Split(',');
                                    if (value2.Length == 2)
                                    {
                                        childCollider[i].enabled = value2[0].Equals("True");
                                        childCollider[i].isTrigger = value2[1].Equals("True");
                                    }
                                    else
                                        return false;
                                }
                            }
                            else
                                return false;
                        }
                    }
                    //子オブジェクトのコライダー幅調整
                    else if (value[0].Equals("bc"))
                    {
                        // bc gives offsetX,offsetY,width,height per BoxCollider2D, for example
                        // bc:0,0.5,2,1. Unlike cs and cc, a count mismatch or an entry without
                        // four parts is passed over silently, and parsing goes on.
                        value1 = value[1].Split('/');
                        if (_work_data != null)
                        {
                            //ボックスコライダー調整
                            BoxCollider2D[] childCollider = _work_data.GetComponentsInChildren<BoxCollider2D>();
                            if (childCollider.Length == value1.Length)
                            {
                                for (int i = 0; i < value1.Length; i++)
                                {
                                    string[] value2 = value1[i].Split(',');
                                    if (value2.Length == 4)
                                    {
                                        childCollider[i].offset = new Vector2(Convert.ToSingle(value2[0], CultureInfo.InvariantCulture), Convert.ToSingle(value2[1], CultureInfo.InvariantCulture));
                                        childCollider[i].size = new Vector2(Convert.ToSingle(value2[2], CultureInfo.InvariantCulture), Convert.ToSingle(value2[3], CultureInfo.InvariantCulture));
                                    }
                                }
                            }

                        }
                    }
                    //子オブジェクトのコライダー幅調整
                    else if (value[0].Equals("ccc"))
                    {
                        // ccc gives offsetX,offsetY,radius per CircleCollider2D, for example
                        // ccc:0,0,0.75. Mismatches are skipped the same way as in bc.
                        value1 = value[1].Split('/');
                        if (_work_data != null)
                        {
                            //サークルコライダー調整
                            CircleCollider2D[] childCollider = _work_data.GetComponentsInChildren<CircleCollider2D>();
                            if (childCollider.Length == value1.Length)
                            {
                                for (int i = 0; i < value1.Length; i++)
                                {
                                    string[] value2 = value1[i].Split(',');
                                    if (value2.Length == 3)
                                    {
                                        childCollider[i].offset = new Vector2(Convert.ToSingle(value2[0], CultureInfo.InvariantCulture), Convert.ToSingle(value2[1], CultureInfo.InvariantCulture));
                                        childCollider[i].radius = Convert.ToSingle(value2[2], CultureInfo.InvariantCulture);
                                    }
                                }
                            }

                        }
                    }
                    //おまけトランスフォーム
                    else if (value[0].Equals("trans"))
                    {
                        // trans gives nine values per Transform: local position xyz, local Euler
                        // xyz, and local scale xyz. For example 0.5,0,0,0,0,90,1,1,1 moves a child
                        // half a unit and turns it 90 degrees.
                        value1 = value[1].Split('/');
                        if (_work_data != null)
                        {
                            // The Transform list starts with the object's own transform, so the
                            // value needs an entry for the root as well. For a root with one child
                            // it needs two entries, or nothing is applied.
                            Transform[] childTrans = _work_data.GetComponentsInChildren<Transform>();
                            if (childTrans.Length == value1.Length)
                            {
                                for (int i = 0; i < value1.Length; i++)
                                {
                                    string[] value2 = value1[i].Split(',');
                                    // The check against the object itself skips index 0. The
                                    // root's entry is still counted, but it never overrides what
                                    // ps, rt and sc set.
                                    if (!_work_data.Equals(childTrans[i].gameObject) && value2.Length == 9)
                                    {
                                        childTrans[i].localPosition = new Vector3(Convert.ToSingle(value2[0], CultureInfo.InvariantCulture), Convert.ToSingle(value2[1], CultureInfo.InvariantCulture), Convert.ToSingle(value2[2], CultureInfo.InvariantCulture));
                                        childTrans[i].localEulerAngles = new Vector3(Convert.ToSingle(value2[3], CultureInfo.InvariantCulture), Convert.ToSingle(value2[4], CultureInfo.InvariantCulture), Convert.ToSingle(value2[5], CultureInfo.InvariantCulture));
                                        childTrans[i].localScale = new Vector3(Convert.ToSingle(value2[6], CultureInfo.InvariantCulture), Convert.ToSingle(value2[7], CultureInfo.InvariantCulture), Convert.ToSingle(value2[8], CultureInfo.InvariantCulture));
                                    }
                                }
                            }
                        }
                    }
                    //おまけトラップ
                    else if (value[0].Equals("trap"))
                    {
                        // Each component token from here on needs the named component on the
                        // spawned root itself, not on a child, and is ignored if that component is
                        // missing. These tokens do not check how many fields they have, so a short
                        // list throws IndexOutOfRangeException and a bad number throws
                        // FormatException out of Init.
                        if (_work_data != null)
                        {
                            TrapObject trap = _work_data.GetComponent<TrapObject>();

                            if (trap != null)
                            {
                                // The value is a single invariant-culture float, for example
                                // trap:2.5.
                                trap.waitTime = Convert.ToSingle(value[1], CultureInfo.InvariantCulture);
                            }
                        }
                    }
                    //おまけ：ねずみスピード
                    else if (value[0].Equals("mouse"))
                    {
                        if (_work_data != null)
                        {
                            // mouse takes a single float speed, applied only when a MouseObject
                            // sits on the spawned root.
                            MouseObject mouse = _work_data.GetComponent<MouseObject>();

                            if (mouse != null)
                            {
                                mouse.speed = Convert.ToSingle(value[1], CultureInfo.InvariantCulture);
                            }
                        }
                    }
                    //おまけ：入道雲、黒い霧
                    else if (value[0].Equals("cloud"))
                    {
                        if (_work_data != null)
                        {
                            // cloud takes five fields: a type, then a movement vector xyz, then a
                            // time. A type of "0" picks TYPE_RAIN and any other text picks
                            // TYPE_LIGHTNING, for example cloud:1,0.5,0,0,3.
                            CloudDarkObject obj = _work_data.GetComponent<CloudDarkObject>();

                            if (obj != null)
                            {
                                string[] value5 = value[1].Split(',');
                                obj.type = value5[0].Equals("0") ? CloudDarkObject.CloudType.TYPE_RAIN : CloudDarkObject.CloudType.TYPE_LIGHTNING;
                                obj.moveAdd = new Vector3(Convert.ToSingle(value5[1], CultureInfo.InvariantCulture), Convert.ToSingle(value5[2], CultureInfo.InvariantCulture), Convert.ToSingle(value5[3], CultureInfo.InvariantCulture));
                                obj.moveTime = Convert.ToSingle(value5[4], CultureInfo.InvariantCulture);
                            }
                        }
                    }
                    //おまけ：竜巻
                    else if (value[0].Equals("tonado"))
                    {
                        if (_work_data != null)
                        {
                            // tonado takes four fields: a target vector xyz, then a time, for
                            // example tonado:4,0,0,2.
                            TonadoObject obj = _work_data.GetComponent<TonadoObject>();

                            if (obj != null)
                            {
                                string[] value5 = value[1].Split(',');
                                obj.moveTo = new Vector3(Convert.ToSingle(value5[0], CultureInfo.InvariantCulture), Convert.ToSingle(value5[1], CultureInfo.InvariantCulture), Convert.ToSingle(value5[2], CultureInfo.InvariantCulture));
                                obj.moveTime = Convert.ToSingle(value5[3], CultureInfo.InvariantCulture);
                            }
                        }
                    }
                    //おまけ：ペンギン
                    else if (value[0].Equals("penguin"))
                    {
                        if (_work_data != null)
                        {
                            // penguin takes a single float speed.
                            PenguinObject Penguin = _work_data.GetComponent<PenguinObject>();

                            if (Penguin != null)
                            {
                                Penguin.speed = Convert.ToSingle(value[1], CultureInfo.InvariantCulture);
                            }
                        }
                    }
                    //おまけ：クレーン（車なし）
                    else if (value[0].Equals("crane"))
                    {
                        if (_work_data != null)
                        {
                            // crane takes four fields: a type, a down Y scale, a down speed per
                            // second, and a fall wait time. A type of "0" gives TYPE_UPDOWN and
                            // anything else gives TYPE2_FALL.
                            CraneObject obj = _work_data.GetComponent<CraneObject>();

                            if (obj != null)
                            {
                                string[] value5 = value[1].Split(',');
                                obj.type = value5[0].Equals("0") ? CraneObject.CraneType.TYPE_UPDOWN : CraneObject.CraneType.TYPE2_FALL;
                                obj.SetDownScaleY(Convert.ToSingle(value5[1], CultureInfo.InvariantCulture));
                                obj.SetDownSpeedforSec(Convert.ToSingle(value5[2], CultureInfo.InvariantCulture));
                                obj.SetFallWaitTime(Convert.ToSingle(value5[3], CultureInfo.InvariantCulture));
                            }
                        }
                    }
                    //おまけ：クレーン(車あり)
                    else if (value[0].Equals("cranecar"))
                    {
                        if (_work_data != null)
                        {
                            // cranecar adds a move flag as its second field, so it takes five
                            // fields. The flag is false only for the exact text "0"; any other
                            // text, including an empty field, counts as true.
                            CraneCarObject obj = _work_data.GetComponent<CraneCarObject>();

                            if (obj != null)
                            {
                                string[] value5 = value[1].Split(',');
                                obj.type = value5[0].Equals("0") ? CraneCarObject.CraneType.TYPE_UPDOWN : CraneCarObject.CraneType.TYPE2_FALL;
                                obj.SetIsMove(value5[1].Equals("0") ? false : true);
                                obj.SetDownScaleY(Convert.ToSingle(value5[2], CultureInfo.InvariantCulture));
                                obj.SetDownSpeedforSec(Convert.ToSingle(value5[3], CultureInfo.InvariantCulture));
                                obj.SetFallWaitTime(Convert.ToSingle(value5[4], CultureInfo.InvariantCulture));
                            }
                        }
                    }
                    //おまけ：ブルドーザー
                    else if (value[0].Equals("bulldozer"))
                    {
                        if (_work_data != null)
                        {
                            // bulldozer takes a move flag and a move speed, with the flag read the
                            // same way: only "0" means false.
                            BulldozerObject obj = _work_data.GetComponent<BulldozerObject>();

                            if (obj != null)
                            {
                                string[] value5 = value[1].Split(',');
                                obj.SetIsMove(value5[0].Equals("0") ? false : true);
                                obj.SetMoveSpeed(Convert.ToSingle(value5[1], CultureInfo.InvariantCulture));
                            }
                        }
                    }
                    //おまけ：リモコン
                    else if (value[0].Equals("remicon"))
                    {
                        if (_work_data != null)
                        {
                            // remicon takes four fields: a move flag, a move speed, a wait time
                            // and a cement time.
                            RemiconObject obj = _work_data.GetComponent<RemiconObject>();

                            if (obj != null)
                            {
                                string[] value5 = value[1].Split(',');
                                obj.SetIsMove(value5[0].Equals("0") ? false : true);
                                obj.SetMoveSpeed(Convert.ToSingle(value5[1], CultureInfo.InvariantCulture));
                                obj.SetWaitTime(Convert.ToSingle(value5[2], CultureInfo.InvariantCulture));
                                obj.SetCementTime(Convert.ToSingle(value5[3], CultureInfo.InvariantCulture));
                            }
                        }
                    }
                    //おまけ：ショベルカー
                    else if (value[0].Equals("excavator"))
                    {
                        if (_work_data != null)
                        {
                            // excavator takes a move flag and a move speed.
                            ExcavatorObject obj = _work_data.GetComponent<ExcavatorObject>();

                            if (obj != null)
                            {
                                string[] value5 = value[1].Split(',');
                                obj.SetIsMove(value5[0].Equals("0") ? false : true);
                                obj.SetMoveSpeed(Convert.ToSingle(value5[1], CultureInfo.InvariantCulture));
                            }
                        }
                    }
                    //おまけ：ワープ
                    else if (value[0].Equals("warp"))
                    {
                        if (_work_data != null)
                        {
                            // warp takes two flags, one for each warp end being open, each true
                            // unless it is exactly "0".
                            WarpObject obj = _work_data.GetComponent<WarpObject>();

                            if (obj != null)
                            {
                                string[] value5 = value[1].Split(',');
                                obj.SetIsWarp1Open(value5[0].Equals("0") ? false : true);
                                obj.SetIsWarp2Open(value5[1].Equals("0") ? false : true);
                            }
                        }
                    }
                    //おまけ：ハードル
                    else if (value[0].Equals("hurdle"))
                    {
                        if (_work_data != null)
                        {
                            // hurdle takes four fields: a left flag (true unless "0"), a speed, a
                            // rotate value and a wait time.
                            HurdleObject obj = _work_data.GetComponent<HurdleObject>();

                            if (obj != null)
                            {
                                string[] value5 = value[1].Split(',');
                                obj.SetIsLeft(value5[0].Equals("0") ? false : true);
                                obj.SetSpeed(Convert.ToSingle(value5[1], CultureInfo.InvariantCulture));
                                obj.SetRotateValue(Convert.ToSingle(value5[2], CultureInfo.InvariantCulture));
                                obj.SetWaitTime(Convert.ToSingle(value5[3], CultureInfo.InvariantCulture));
                            }
                        }
                    }
                    //おまけ：スピン
                    else if (value[0].Equals("spin"))
                    {
                        if (_work_data != null)
                        {
                            // spin takes three fields: a move flag, a speed and a jump height.
                            SpinObject obj = _work_data.GetComponent<SpinObject>();

                            if (obj != null)
                            {
                                string[] value5 = value[1].Split(',');
                                obj.SetIsMove(value5[0].Equals("0") ? false : true);
                                obj.SetSpeed(Convert.ToSingle(value5[1], CultureInfo.InvariantCulture));
                                obj.SetJumpHeight(Convert.ToSingle(value5[2], CultureInfo.InvariantCulture));
                            }
                        }
                    }
                    //おまけ：ハンマー
                    else if (value[0].Equals("hammer"))
                    {
                        if (_work_data != null)
                        {
                            // hammer takes two fields, a start angle and an end angle, passed on
                            // as floats.
                            HammerObject obj = _work_data.GetComponent<HammerObject>();

                            if (obj != null)
                            {
                                string[] value5 = value[1].Split(',');
                                obj.SetStartAngle(Convert.ToSingle(value5[0], CultureInfo.InvariantCulture));
                                obj.SetEndAngle(Convert.ToSingle(value5[1], CultureInfo.InvariantCulture));

                            }
                        }
                    }
                    //おまけ：ぶつかり屋
                    else if (value[0].Equals("bumpercar"))
                    {
                        if (_work_data != null)
                        {
                            // bumpercar takes a single float speed.
                            BumpercarObject obj = _work_data.GetComponent<BumpercarObject>();

                            if (obj != null)
                            {
                                obj.speed = Convert.ToSingle(value[1], CultureInfo.InvariantCulture);
                            }
                        }
                    }
                    //おまけ：風船ステージ置き場
                    else if (value[0].Equals("barea"))
                    {
                        if (_work_data != null)
                        {
                            // barea takes two fields: an integer balloon count parsed by
                            // Convert.ToInt32, then a float life, for example barea:3,10.
                            BalloonAreaController obj = _work_data.GetComponent<BalloonAreaController>();

                            if (obj != null)
                            {
                                string[] value5 = value[1].Split(',');
                                obj.SetBalloonNum(Convert.ToInt32(value5[0]));
                                obj.SetBalloonlife(Convert.ToSingle(value5[1], CultureInfo.InvariantCulture));
                            }
                        }
                    }
                    //おまけ：NPP
                    else if (value[0].Equals("npp"))
                    {
                        if (_work_data != null)
                        {
                            // npp takes two floats, stored as skullTimeMin and then skullTimeMax;
                            // their order is not checked.
                            NPPObject obj = _work_data.GetComponent<NPPObject>();

                            if (obj != null)
                            {
                                string[] value5 = value[1].Split(',');
                                obj.skullTimeMin = Convert.ToSingle(value5[0], CultureInfo.InvariantCulture);
                                obj.skullTimeMax = Convert.ToSingle(value5[1], CultureInfo.InvariantCulture);
                            }
                        }
                    }
                    //おまけ：氷と炎
                    else if (value[0].Equals("if"))
                    {
                        if (_work_data != null)
                        {
                            // The key if takes a single float, stored as iceTimer.
                            IceFireObject obj = _work_data.GetComponent<IceFireObject>();

                            if (obj != null)
                            {
                                obj.iceTimer = Convert.ToSingle(value[1], CultureInfo.InvariantCulture);
                            }
                        }
                    }


                }
            }
        }

        

        // Reaching here means every line was read; tokens that were skipped along the way do not
        // change the true result.
        return true;
    }

    //--------------------------------------------------------------------------------
    // 初期化
    //--------------------------------------------------------------------------------
    public bool MissionInit(string _path)
    {
        // Same cache reset as Init. There is no header check and no extra prefab, so only the
        // per-line objects are created.
        ClearCache();

        TextAsset file = Resources.Load(_path) as TextAsset;

        if (file == null) { return false; }

        TextReader reader = new StringReader(file.text);

        // The loop below starts at index 1, so the first line of a mission file is never read,
        // whatever it contains.
        string[] lines = reader.ReadToEnd().Split('\n');
        string[] value1;
        

        //オブジェクト配置
        for (int j = 1; j < lines.Length; j++)
        {
            // As in Init, settings apply only to the object spawned by this line's pt token.
            GameObject _work_data = null;
            string[] colon = lines[j].Split('|');

            foreach (string col in colon)
            {
                string[] value = col.Split(':');

                if (value.Length > 1)
                {
                    //プレハブの読込
                    if (value[0].Equals("pt"))
                    {
                        // Instantiateによりオブジェクト生成
                        _work_data = GameObject.Instantiate(LoadResourcesFromCache(value[1])) as GameObject;
                    }

                    else if (value[0].Equals("pn"))
                    {
                        // pn parents the current object under the first active scene object with
                        // the given name. If no such object exists, or no pt came earlier on the
                        // line, the token is silently ignored.
                        GameObject obj = GameObject.Find(value[1]);

                        if (obj != null && _work_data != null)
                        {
                            // Setting transform.parent keeps the world position, rotation and
                            // scale. So a ps after pn still places the object in world space,
                            // while an sc after pn is measured against the new parent.
                            _work_data.transform.parent = obj.transform;
                        }
                    }
                    //表示位置の設定
                    else if (value[0].Equals("ps"))
                    {
                        value1 = value[1].Split(',');
                        if (value1.Length == 3)
                        {
                            if (_work_data != null)
                                _work_data.transform.position = new Vector3(Convert.ToSingle(value1[0], CultureInfo.InvariantCulture), Convert.ToSingle(value1[1], CultureInfo.InvariantCulture), Convert.ToSingle(value1[2], CultureInfo.InvariantCulture));
                        }
                        else
                        {
                            // When no object exists yet the logged name is empty, so the log reads
                            // just ":ps error". The false result leaves earlier objects in the
                            // scene.
                            Debug.Log((_work_data != null ? _work_data.name : "") + ":ps error");
                            return false;
                        }
                    }
                    //回転角度の設定
                    else if (value[0].Equals("rt"))
                    {
                        Vector3 RotationPos = Vector3.zero;
                        value1 = value[1].Split(',');
                        if (value1.Length == 3)
                        {
                            if (_work_data != null)
                                _work_data.transform.eulerAngles = new Vector3(Convert.ToSingle(value1[0], CultureInfo.InvariantCulture), Convert.ToSingle(value1[1], CultureInfo.InvariantCulture), Convert.ToSingle(value1[2], CultureInfo.InvariantCulture));
                        }
                        else
                        {
                            // Same three-value rule and failure path as ps, but for the world
                            // Euler angles.
                            Debug.Log((_work_data != null ? _work_data.name : "") + ":rt error");
                            return false;
                        }
                    }
                    //表示サイズの設定
                    else if (value[0].Equals("sc"))
                    {
                        value1 = value[1].Split(',');
                        if (value1.Length == 3)
                        {
                            if (_work_data != null)
                                _work_data.transform.localScale = new Vector3(Convert.ToSingle(value1[0], CultureInfo.InvariantCulture), Convert.ToSingle(value1[1], CultureInfo.InvariantCulture), Convert.ToSingle(value1[2], CultureInfo.InvariantCulture));
                        }
                        else
                        {
                            // Same three-value rule and failure path as ps, but for localScale.
                            Debug.Log((_work_data != null ? _work_data.name : "") + ":sc error");
                            return false;
                        }
                    }
                    //子オブジェクトの色の設定
                    else if (value[0].Equals("cs"))
                    {
                        // Same colour list as in Init, matched to active SpriteRenderers in
                        // hierarchy order, with the root first.
                        value1 = value[1].Split('/');
                        if (_work_data != null)
                        {
                            SpriteRenderer[] childSprite = _work_data.GetComponentsInChildren<SpriteRenderer>();
                            if (childSprite.Length == value1.Length)
                            {
                                for (int i = 0; i < value1.Length; i++)
                                {
                                    string[] value2 = value1[i].Split(',');
                                    if (value2.Length == 4)
                                    {
                                        childSprite[i].color = new Color(Convert.ToSingle(value2[0], CultureInfo.InvariantCulture), Convert.ToSingle(value2[1], CultureInfo.InvariantCulture), Convert.ToSingle(value2[2], CultureInfo.InvariantCulture), Convert.ToSingle(value2[3], CultureInfo.InvariantCulture));
                                    }
                                    else
                                    {
                                        // A colour with other than four parts is logged as cs;
                                        // renderers earlier in the list have already been changed.
                                        Debug.Log(_work_data.name + ":cs error");
                                        return false;
                                    }
                                }
                            }
                            else
                            {
                                // cs2 marks a renderer count that does not match the number of
                                // colours given.
                                Debug.Log(_work_data.name + ":cs2 error");
                                return false;
                            }
                        }
                    }
                    //子オブジェクトの表示優先度設定
                    else if (value[0].Equals("cl"))
                    {
                        // Integer sorting orders separated by '/', one per active SpriteRenderer.
                        value1 = value[1].Split('/');
                        if (_work_data != null)
                        {
                            SpriteRenderer[] childword = _work_data.GetComponentsInChildren<SpriteRenderer>();
                            if (childword.Length == value1.Length)
                            {
                                for (int i = 0; i < value1.Length; i++)
                                {
                                    childword[i].sortingOrder = Convert.ToInt32(value1[i]);
                                }
                            }
                            else
                            {
                                // Logged when the renderer count and the number of orders differ.
                                // A non-integer entry throws earlier instead of reaching this log.
                                Debug.Log(_work_data.name + ":cl error");
                                return false;
                            }
                        }
                    }
                    //子オブジェクトのコライダー有効設定
                    else if (value[0].Equals("cc"))
                    {
                        // enabled,isTrigger pairs per Collider2D, where only the exact text True
                        // turns a flag on.
                        value1 = value[1].Split('/');
                        if (_work_data != null)
                        {
                            Collider2D[] childCollider = _work_data.GetComponentsInChildren<Collider2D>();
                            if (childCollider.Length == value1.Length)
                            {
                                for (int i = 0; i < value1.Length; i++)
                                {
                                    string[] value2 = value1[i].Split(',');
                                    if (value2.Length == 2)
                                    {
                                        childCollider[i].enabled = value2[0].Equals("True");
                                        childCollider[i].isTrigger = value2[1].Equals("True");
                                    }
                                    else
                                    {
                                        // cc marks an entry that is not a pair; cc2 below marks a
                                        // collider count mismatch.
                                        Debug.Log(_work_data.name + ":cc error");
                                        return false;
                                    }
                                }
                            }
                            else
                            {
                                Debug.Log(_work_data.name + ":cc2 error");
                                return false;
                            }
                        }
                    }
                    //子オブジェクトのコライダー幅調整
                    else if (value[0].Equals("bc"))
                    {
                        // Box collider values as in Init; mismatches are skipped without any log
                        // and without returning false.
                        value1 = value[1].Split('/');
                        if (_work_data != null)
                        {
                            //ボックスコライダー調整
                            BoxCollider2D[] childCollider = _work_data.GetComponentsInChildren<BoxCollider2D>();
                            if (childCollider.Length == value1.Length)
                            {
                                for (int i = 0; i < value1.Length; i++)
                                {
                                    string[] value2 = value1[i].Split(',');
                                    if (value2.Length == 4)
                                    {
                                        childCollider[i].offset = new Vector2(Convert.ToSingle(value2[0], CultureInfo.InvariantCulture), Convert.ToSingle(value2[1], CultureInfo.InvariantCulture));
                                        childCollider[i].size = new Vector2(Convert.ToSingle(value2[2], CultureInfo.InvariantCulture), Convert.ToSingle(value2[3], CultureInfo.InvariantCulture));
                                    }
                                }
                            }

                        }
                    }
                    //子オブジェクトのコライダー幅調整
                    else if (value[0].Equals("ccc"))
                    {
                        // Circle collider values as in Init, skipped on mismatch in the same way.
                        value1 = value[1].Split('/');
                        if (_work_data != null)
                        {
                            //サークルコライダー調整
                            CircleCollider2D[] childCollider = _work_data.GetComponentsInChildren<CircleCollider2D>();
                            if (childCollider.Length == value1.Length)
                            {
                                for (int i = 0; i < value1.Length; i++)
                                {
                                    string[] value2 = value1[i].Split(',');
                                    if (value2.Length == 3)
                                    {
                                        childCollider[i].offset = new Vector2(Convert.ToSingle(value2[0], CultureInfo.InvariantCulture), Convert.ToSingle(value2[1], CultureInfo.InvariantCulture));
                                        childCollider[i].radius = Convert.ToSingle(value2[2], CultureInfo.InvariantCulture);
                                    }
                                }
                            }

                        }
                    }
                    //おまけトランスフォーム
                    else if (value[0].Equals("trans"))
                    {
                        // Nine local values per Transform, where the first entry again belongs to
                        // the spawned root itself.
                        value1 = value[1].Split('/');
                        if (_work_data != null)
                        {
                            Transform[] childTrans = _work_data.GetComponentsInChildren<Transform>();
                            if (childTrans.Length == value1.Length)
                            {
                                for (int i = 0; i < value1.Length; i++)
                                {
                                    string[] value2 = value1[i].Split(',');
                                    // With no root check here, the first entry overwrites the
                                    // root's local position, rotation and scale. So a trans token
                                    // placed after ps, rt or sc undoes them, and its position is
                                    // read relative to any parent set by pn.
                                    if (value2.Length == 9)
                                    {
                                        childTrans[i].localPosition = new Vector3(Convert.ToSingle(value2[0], CultureInfo.InvariantCulture), Convert.ToSingle(value2[1], CultureInfo.InvariantCulture), Convert.ToSingle(value2[2], CultureInfo.InvariantCulture));
                                        childTrans[i].localEulerAngles = new Vector3(Convert.ToSingle(value2[3], CultureInfo.InvariantCulture), Convert.ToSingle(value2[4], CultureInfo.InvariantCulture), Convert.ToSingle(value2[5], CultureInfo.InvariantCulture));
                                        childTrans[i].localScale = new Vector3(Convert.ToSingle(value2[6], CultureInfo.InvariantCulture), Convert.ToSingle(value2[7], CultureInfo.InvariantCulture), Convert.ToSingle(value2[8], CultureInfo.InvariantCulture));
                                    }
                                }
                            }
                        }
                    }
                    else if (value[0].Equals("tissue"))
                    {
                        // tissue is the only component token MissionInit reads. Like the others, a
                        // missing HalloTissueObject means it is ignored, and a bad number throws
                        // FormatException.
                        if (_work_data != null)
                        {
                            HalloTissueObject tissue = _work_data.GetComponent<HalloTissueObject>();

                            if (tissue != null)
                            {
                                tissue.lenth = Convert.ToSingle(value[1], CultureInfo.InvariantCulture);
                            }
                        }
                    }
                }
            }
        }



        // True once all lines are read; false comes only from the logged checks above.
        return true;
    }

    //--------------------------------------------------------------------------------
    // メモリキャッシュから読み込み
    //--------------------------------------------------------------------------------
    private GameObject LoadResourcesFromCache(string path)
    {
        // Looks up the prefab in the per-call cache before going to Resources. For example, ten
        // lines with pt:Stage/Box load that prefab once and instantiate the cached asset ten
        // times.
        GameObject obj = null;

        // TryGetValue leaves obj null for a path not cached yet, which sends it down the load
        // path.
        cache_.TryGetValue(path, out obj);

        if (obj == null)
        {
            // Resources.Load returns null when nothing at the path loads as a GameObject; that
            // null goes back to the caller uncached.
            obj = Resources.Load<GameObject>(path);

            if (obj != null)
            {
                // Only successful loads are stored, so a path that failed is tried again on every
                // later request.
                cache_.Add(path, obj);
            }
        }

        return obj;
    }

    //--------------------------------------------------------------------------------
    // メモリキャッシュのクリア
    //--------------------------------------------------------------------------------
    private void ClearCache()
    {
        // The dictionary is emptied before the unload call so that its references no longer keep
        // the cached prefabs in use.
        cache_.Clear();
        // UnloadUnusedAssets starts an asynchronous unload of assets nothing references; the
        // returned operation is not waited on, so loading carries on at once.
        Resources.UnloadUnusedAssets();
    }
}
