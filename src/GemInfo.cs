using UnityEngine;

// Gem count shown on the menus and stores; follows playerInfo.gem.
public class GemInfo : MonoBehaviour
{
    [SerializeField]
    private UILabel count;

    private int gemcount;

    public void Init()
    {
        gemcount = Envirement.Instance.playerInfo.gem;
        count.text = gemcount.ToString();
    }

    void Update()
    {
        if (Envirement.Instance.playerInfo.gem != gemcount)
        {
            Init();
        }
    }
}
