/*
 * Initializes the gem and heart currency displays once at scene start, skipping any display left
 * unassigned in the Inspector.
 */
using UnityEngine;

public class WorldHelper : MonoBehaviour {

    /// <summary>
    /// 월드메뉴씬일 때 표시되는 항상 비용화폐와 캐시화폐 정보 버튼을 연결해주는  클래스 입니다. 
    /// </summary>

    public GemInfo gem;
    public HeartInfo heart;

    // Use this for initialization
    void Start()
    {
        if (gem != null)
        {
            gem.Init();
        }
        if (heart != null)
        {
            heart.Init();
        }
    }
}
