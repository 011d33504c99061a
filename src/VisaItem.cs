/*
 * Shows one area's visa page as locked (lock icon, island at alpha 0.3) or open (stamp, alpha
 * 0.6); Init locks by default when given no argument.
 */
using UnityEngine;

public class VisaItem : MonoBehaviour {
    [SerializeField] private GameObject stamp;          // 입장시 스템프 활성화
    [SerializeField] private GameObject lockIcon;       // 잠겨있을때 활성화
    [SerializeField] private UISprite sprite_island;        // 입장시 알파값 적용

  
	public void Init(bool _lock = true)
    {
        if (_lock)
        {
            stamp.SetActive(false);
            lockIcon.SetActive(true);
            sprite_island.alpha = 0.3f;
        }
        else
        {
            stamp.SetActive(true);
            lockIcon.SetActive(false);
            sprite_island.alpha = 0.6f;
        }
    }
}
