/*
 * Tracks one area's open flag, selected stage and stage list; opening the area saves an encrypted
 * flag under a key built from areaIndex, and the totals sum over its stages.
 */
using System.Collections.Generic;
using UnityEngine;
using ConfigurationLibrary;

public class AreaInfo
{
    public int areaIndex;
    public bool isOpen = false;
    public bool isClear;
    public int selectStage;
    public List<StageInfo> stages = new List<StageInfo>();

    public AreaInfo()
    { }

    public void OpenArea()
    {
        isOpen = true;
        PlayerPrefs.SetString("AREA" + areaIndex + "_OPEN",
            CryptoString.Encrypt("1"));
    }

    public StageInfo GetSelectStage()
    {
        // Throws when selectStage is outside 0 to stages.Count - 1.
        return stages[selectStage];
    }

    public int GetAreaStar()
    {
        int r = 0;
        for (int i = 0; i < stages.Count; i++)
        {
            r += stages[i].starCount;
        }
        return r;
    }

    public int GetAreaClearStage()
    {
        int r = 0;
        for (int i = 0; i < stages.Count; i++)
        {
            // Counts each cleared stage once; an empty list gives 0.
            if (stages[i].isClear) r++;
        }
        return r;
    }
}
