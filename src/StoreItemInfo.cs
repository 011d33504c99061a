/*
 * Describes one store entry and numbers entries in Init order through a static counter that all
 * instances share.
 */
using UnityEngine;
using ConfigurationLibrary;

public class StoreItemInfo
{
    public enum Category
    {
        CATEGORY_GEM,
        CATEGORY_ITEM,
        CATEGORY_HEART,
        CATEGORY_COUNT,
        CATEGORY_DUTY,
    }

    static int totalnum;
    public int index;
    public Category category;
    public bool isHit;
    public bool isBest;

    public string key;
    public float money;
    public int mileage;

    public StoreItemInfo()
    {
    }

    public void Init(Category c, string _key, float _money, int _mileage = 0, bool _h = false, bool _b = false)
    {
        // The first Init call gets index 0 and the next gets 1. Calling Init again on the same
        // item takes a new number each time.
        index = totalnum; totalnum++;
        category = c;
        key = _key;
        money = _money;
        mileage = _mileage;
        isHit = _h;
        isBest = _b;
    }
}
