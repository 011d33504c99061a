/*
 * Shows how many units of one item type are free to equip, and equips one through
 * MyBalloonController when clicked.
 */
using UnityEngine;

public class MyBalloonItem : MonoBehaviour
{
    [SerializeField] MyBalloonController myballoon;
    [SerializeField] UILabel label_count;

    [SerializeField] Envirement.ItemInfo itemIndex;

    int count;

    void Start()
    {
        Init();
    }

    void Update()
    {
        Init();
    }

    /// <summary>
    /// Recomputed in Start and every Update as the owned count minus each slot holding this item.
    /// For example, 3 owned with 2 slots holding it shows 1.
    /// </summary>
    public void Init()
    {
        count = Envirement.Instance.playerInfo.GetItemCount(itemIndex);

        for (int i = 0; i < Envirement.Instance.playerInfo.itemslot.Length; i++)
        {
            if (Envirement.Instance.playerInfo.itemslot[i] == ((int)itemIndex))
            {
                count--;
            }
        }
        label_count.text = count.ToString();
    }

    public void ClickItem()
    {
        // Nothing happens when every owned unit is already equipped.
        if (count <= 0)
        {
            return;
        }
        myballoon.SetItemSlot(itemIndex);
    }
}
