/*
 * Holds one stage's score, stars and open and clear flags, loaded from an encrypted
 * slash-separated PlayerPrefs entry keyed by area and stage number; Init and every setter rewrite
 * the whole entry.
 */
using UnityEngine;
using ConfigurationLibrary;

public class StageInfo
{
    public int areaNum;
    public int stageNum;
    public bool isClear;
    public bool isOpen;
    public int score;
    public int starCount;
    public int flowerCount = 1;

    public StageInfo() { }
    public StageInfo(int _area, int _stage, int _flower)
    {
        //플레이어프리팹에 정보가 있는지 확인
        //있으면 불러옴
        //없으면 디폴트값으로 채움
        string s = PlayerPrefs.GetString("AREA" + _area + "_STAGE_" + _stage, CryptoString.Encrypt("0/0/0/0"));

        //섞인 데이터 방어
        if (CryptoStringDecrypt.GetString(s).Equals("error"))
        {
            Debug.Log(string.Format("area{0}_stage{1} error", _area, _stage));
            Envirement.Error();
            s = "0/0/0/0";
        }
        else
            s = CryptoStringDecrypt.GetString(s);

        areaNum = _area;
        stageNum = _stage;
        flowerCount = _flower;
        score = int.Parse(s.Split('/')[0]);
        // Stored stars are clamped to 0..3, so a saved 5 loads as 3.
        starCount = Mathf.Clamp(int.Parse(s.Split('/')[1]), 0, 3);
        isOpen = int.Parse(s.Split('/')[2]) == 1 ? true : false;
        isClear = int.Parse(s.Split('/')[3]) == 1 ? true : false;

        //튜토리얼을 위해 1스테이지는 무조건 open상태로(실제는 1에러로 튜토리얼이 한번도 안열렸을 때
        if(_stage == 1)
        {
            isOpen = true;
        }
    }

    public void Init(int _score, int _star, bool _open, bool _clear)
    {
        // Score and stars only rise. Init(50, 1, ...) on a stage holding 80 and 2 keeps 80 and 2,
        // while both flags are overwritten.
        if (_score > score) score = _score;
        if (_star > starCount) starCount = _star;
        isOpen = _open;
        isClear = _clear;

        PlayerPrefs.SetString("AREA" + areaNum + "_STAGE_" + stageNum,
            CryptoString.Encrypt(score + "/" +
            starCount + "/" +
            (isOpen ? 1 : 0) + "/" +
            (isClear ? 1 : 0)));
    }

    public void SetScore(int s)
    {
        if (s > score) score = s;
        SaveStageInfo();
    }

    public void SetStar(int s)
    {
        if (s > starCount) starCount = s;
        SaveStageInfo();
    }

    public void SetClear(bool b)
    {
        isClear = b;
        SaveStageInfo();
    }

    public void SetOpen(bool b)
    {
        isOpen = b;
        SaveStageInfo();
    }

    private void SaveStageInfo()
    {
        PlayerPrefs.SetString("AREA" + areaNum + "_STAGE_" + stageNum,
            CryptoString.Encrypt(score + "/" +
            starCount + "/" +
            (isOpen ? 1 : 0) + "/" +
            (isClear ? 1 : 0)));
    }
}
