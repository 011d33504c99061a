/*
 * One segment of the infinite-fly course, holding a set of points and optional gem-piece and heart
 * pickups. Init resets the segment for reuse: it reactivates the points, hides every pickup and
 * then, when asked, enables one randomly chosen gem piece and one randomly chosen heart.
 */
using UnityEngine;
using System.Collections.Generic;

public class InfinityFlyBlock : MonoBehaviour
{
    public InfinityFlyPoint[] pointList;
    public float height;
    public int index;

    public List<GameObject> gemPieceList = new List<GameObject>();
    private GameObject gemPiece;

    public List<GameObject> heartList = new List<GameObject>();
    private GameObject heart;

    public void Init(bool isGem=false, bool isHeart=false)
    {
        // Only an assigned but empty array is filled from the children; a null array is left
        // unchanged.
        if (pointList != null && pointList.Length == 0)
            pointList = GetComponentsInChildren<InfinityFlyPoint>();

        for (int i = 0; i < pointList.Length; i++)
        {
            pointList[i].gameObject.SetActive(true);
            // Each point gets a value that grows by 0.05 per index: 0, 0.05, 0.1 and so on.
            pointList[i].Init(i*0.05f);
        }

        for(int i = 0; i < gemPieceList.Count; i++)
        {
            gemPieceList[i].SetActive(false);
        }

        for(int i = 0; i < heartList.Count; i++)
        {
            heartList[i].SetActive(false);
        }

        gemPiece = null;
        heart = null;
        
        SetGem(isGem);
        SetHeart(isHeart);
    }

    /// <summary>
    /// Initialises every gem piece and heart instead of one random choice; afterwards gemPiece and
    /// heart refer to the last entries.
    /// </summary>
    public void InitHappy()
    {
        for(int i=0; i<gemPieceList.Count; i++)
        {
            gemPiece = gemPieceList[i];
            gemPiece.GetComponent<InfinityFlyGemPiece>().Init();
        }

        for (int i = 0; i < heartList.Count; i++)
        {
            heart = heartList[i];
            heart.GetComponent<InfinityFlyHeart>().Init();
        }
    }

    public void SetGem(bool isGem=false)
    {
        if(isGem)
        {
            // Random.Range with int arguments excludes the upper bound, so with 4 pieces the index
            // is 0 to 3; with an empty list the loop never runs and nothing is picked.
            int randomNum = Random.Range(0, gemPieceList.Count);
            for(int i=0; i < gemPieceList.Count; i++)
            {
                if(i==randomNum)
                {
                    gemPiece = gemPieceList[i];
                    gemPiece.GetComponent<InfinityFlyGemPiece>().Init();
                }
            }
        }
    }

    public void SetHeart(bool isHeart)
    {
        if(isHeart)
        {
            // Works the same way as SetGem, over heartList.
            int randomNum = Random.Range(0, heartList.Count);
            for(int i=0; i<heartList.Count; i++)
            {
                if(i == randomNum)
                {
                    heart = heartList[i];
                    heart.GetComponent<InfinityFlyHeart>().Init();
                }
            }
        }
    }
}
