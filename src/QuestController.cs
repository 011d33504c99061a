/*
 * Builds the daily quest panel from the three quest counters and clear flags in
 * Envirement.Instance.playerInfo, sizing each progress bar, writing a clamped "n/goal" label and
 * choosing which reward box graphics to show. The panel pushes the QUEST focus when it starts and
 * pops it in Close, so Escape only closes it while it is the top focus. Quest1Open, Quest2Open and
 * Quest3Open switch one box to its claimed look and call OpenWheel, which spawns the wheel prefab
 * under panel_wheel and hands it the quest index 0, 1 or 2. On the first visit Init also fills and
 * shows a localized tutorial once.
 */
using UnityEngine;
using System;

public class QuestController : MonoBehaviour
{
    /// <summary>
    /// boxes, boxes_bg, boxes_clear, questbars and questcount are parallel arrays indexed by quest
    /// (0, 1, 2), so each needs at least three entries in the inspector.
    /// </summary>
    [SerializeField]
    private GameObject[] boxes;
    [SerializeField]
    private GameObject[] boxes_bg;
    [SerializeField]
    private GameObject[] boxes_clear;
    [SerializeField]
    private UISprite[] questbars;
    [SerializeField]
    private UILabel[] questcount;

    /// <summary>
    /// Parent transform for each spawned wheel instance.
    /// </summary>
    [SerializeField]
    private Transform panel_wheel;
    [SerializeField]
    private GameObject wheel;
    [SerializeField]
    private GameObject tutorial;
    /// <summary>
    /// Focus is pushed before Init, so the tutorial that Init may open already sits under the QUEST
    /// focus.
    /// </summary>
    void Start()
    {
        Envirement.Instance.PushFocus(Envirement.Focus.QUEST);
        Init();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && Envirement.Instance.isFocus == Envirement.Focus.QUEST)
        {
            // An open tutorial blocks Escape, so the panel cannot be destroyed while the tutorial
            // is still showing.
            if (!tutorial.activeSelf)
            {
                Close();
            }
        }
    }

    public void Init()
    {
        // Quests 1 and 2 use 40 px per count and quest 3 uses 20 px, all capped at 180; for
        // example a count of 4 gives 160 px and a count of 5 gives 200, clamped to 180, and a
        // negative count gives 0.
        questbars[0].width = Mathf.Clamp(Envirement.Instance.playerInfo.isQuest1Count * 40, 0, 180);
        questbars[1].width = Mathf.Clamp(Envirement.Instance.playerInfo.isQuest2Count * 40, 0, 180);
        questbars[2].width = Mathf.Clamp(Envirement.Instance.playerInfo.isQuest3Count * 20, 0, 180);
        // Labels clamp only for display, so a quest 1 count of 7 still reads "5/5".
        questcount[0].text = Mathf.Clamp(Envirement.Instance.playerInfo.isQuest1Count, 0, 5).ToString() + "/5";
        questcount[1].text = Mathf.Clamp(Envirement.Instance.playerInfo.isQuest2Count, 0, 5).ToString() + "/5";
        questcount[2].text = Mathf.Clamp(Envirement.Instance.playerInfo.isQuest3Count, 0, 10).ToString() + "/10";
        // Each quest has three visual states: below the goal both the box and the cleared mark are
        // hidden; at the goal and unclaimed the box is shown; once claimed the cleared mark
        // replaces the box, its background and the counter.
        if (Envirement.Instance.playerInfo.isQuest1Count >= 5)
        {
            if (!Envirement.Instance.playerInfo.isQuest1Clear)
            {
                boxes[0].SetActive(true);
                boxes_clear[0].SetActive(false);
            }
            else
            {
                boxes[0].SetActive(false);
                boxes_bg[0].SetActive(false);
                boxes_clear[0].SetActive(true);
                questcount[0].gameObject.SetActive(false);
            }
        }
        else
        {
            boxes[0].SetActive(false);
            boxes_clear[0].SetActive(false);
        }

        if (Envirement.Instance.playerInfo.isQuest2Count >= 5)
        {
            if (!Envirement.Instance.playerInfo.isQuest2Clear)
            {
                boxes[1].SetActive(true);
                boxes_clear[1].SetActive(false);
            }
            else
            {
                boxes[1].SetActive(false);
                boxes_bg[1].SetActive(false);
                boxes_clear[1].SetActive(true);
                questcount[1].gameObject.SetActive(false);
            }
        }
        else
        {
            boxes[1].SetActive(false);
            boxes_clear[1].SetActive(false);
        } if (Envirement.Instance.playerInfo.isQuest3Count >= 10)
        {
            if (!Envirement.Instance.playerInfo.isQuest3Clear)
            {
                boxes[2].SetActive(true);
                boxes_clear[2].SetActive(false);
            }
            else
            {
                boxes[2].SetActive(false);
                boxes_bg[2].SetActive(false);
                boxes_clear[2].SetActive(true);
                questcount[2].gameObject.SetActive(false);
            }
        }
        else
        {
            boxes[2].SetActive(false);
            boxes_clear[2].SetActive(false);
        }


        // TutorialQuest 0 means the tutorial has not been seen; it is set to 1 before showing, so
        // the tutorial appears on one visit only.
        if(Envirement.Instance.playerInfo.TutorialQuest == 0)
        {
            Envirement.Instance.playerInfo.TutorialQuest = 1;
            // Language codes are compared exactly, and any code not listed falls through to the
            // English text.
            if(Envirement.Instance.languege.Equals("kor"))
            {
                tutorial.GetComponent<TutorialTextEditer>().label_text.text = "매일 주어지는 퀘스트를 수행하세요.\n‘럭키 휠’이 3번까지 제공됩니다.";
            }
            else if (Envirement.Instance.languege.Equals("jap"))
            {
                tutorial.GetComponent<TutorialTextEditer>().label_text.text = "毎日更新されるクエストを実行してください。'ラッキーホイール’が 3回まで提供されます。";
            }
            else if (Envirement.Instance.languege.Equals("chisimp"))
            {
                tutorial.GetComponent<TutorialTextEditer>().label_text.text = "每天完成任务。将提供3次“幸运轮”机会。";
            }
            else if (Envirement.Instance.languege.Equals("chitrad"))
            {
                tutorial.GetComponent<TutorialTextEditer>().label_text.text = "每天完成任務。將提供3次“幸運輪”機會。";
            }
            else if (Envirement.Instance.languege.Equals("frn"))
            {
                tutorial.GetComponent<TutorialTextEditer>().label_text.text = "Effectuer les quêtes de chaque jour. Vous obtiendrez un maximum de 3 fois 'Roue de la Chance'.";
            }
            else if (Envirement.Instance.languege.Equals("ger"))
            {
                tutorial.GetComponent<TutorialTextEditer>().label_text.text = "Aufgabe jeden Tag erfüllen. Ein \"Glücksrad\" wird maximal dreimal zur Verfügung gestellt.";
            }
            else if (Envirement.Instance.languege.Equals("ital"))
            {
                tutorial.GetComponent<TutorialTextEditer>().label_text.text = "Esegui le ricerche di ogni giorno. Riceverai la 'Ruota Fortunata' massimo 3 volte.";
            }
            else if (Envirement.Instance.languege.Equals("por"))
            {
                tutorial.GetComponent<TutorialTextEditer>().label_text.text = "Realize as buscas de cada dia. Você vai obter 'Roda de Fortuna' no máximo de 3 vezes.";
            }
            else if (Envirement.Instance.languege.Equals("span"))
            {
                tutorial.GetComponent<TutorialTextEditer>().label_text.text = "Lleva a cabo misiónes de cada día.  Podrás conseguir la \"Rueda de la Fortuna\" máximo cada 3 veces.";
            }
            else if (Envirement.Instance.languege.Equals("rus"))
            {
                tutorial.GetComponent<TutorialTextEditer>().label_text.text = "Выполняйте квесты каждый день. Вы получите 'Колесо удачи' максимум 3 раза.";
            }
            else
            {
                tutorial.GetComponent<TutorialTextEditer>().label_text.text = "Perform the quests of each day. You will get 'Lucky Wheel' maximum 3 times.";
            }

            // Showing the tutorial also keeps Update from closing the panel on Escape.
            tutorial.SetActive(true);
        }

    }
    /// <summary>
    /// Set just before OpenWheel and cleared at the end of it, guarding the three open methods
    /// against running while a wheel is being created.
    /// </summary>
    bool isOpen;
    public void Quest1Open()
    {
        // Returns without effect when the goal is not reached, the reward is already claimed, or
        // isOpen is set; the same guard shape is repeated for quests 2 and 3.
        if (Envirement.Instance.playerInfo.isQuest1Count < 5 || Envirement.Instance.playerInfo.isQuest1Clear || isOpen)
            return;

        // The click sound plays only after the guard passes, so clicks on a locked box stay
        // silent.
        GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_OK);
        boxes[0].SetActive(false);
        boxes_bg[0].SetActive(false);
        boxes_clear[0].SetActive(true);
        questcount[0].gameObject.SetActive(false);
        isOpen = true;

        OpenWheel(0);
    }
    public void Quest2Open()
    {
        if (Envirement.Instance.playerInfo.isQuest2Count < 5 || Envirement.Instance.playerInfo.isQuest2Clear || isOpen)
            return;

        GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_OK);
        boxes[1].SetActive(false);
        boxes_bg[1].SetActive(false);
        boxes_clear[1].SetActive(true);
        questcount[1].gameObject.SetActive(false);
        isOpen = true;

        OpenWheel(1);

    }
    public void Quest3Open()
    {
        if (Envirement.Instance.playerInfo.isQuest3Count < 10 || Envirement.Instance.playerInfo.isQuest3Clear || isOpen)
            return;

        GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_OK);
        boxes[2].SetActive(false);
        boxes_bg[2].SetActive(false);
        boxes_clear[2].SetActive(true);
        questcount[2].gameObject.SetActive(false);
        isOpen = true;

        OpenWheel(2);
    }

    /// <summary>
    /// Pops the focus pushed in Start; the pop must happen before Destroy so the screen below
    /// regains Escape handling.
    /// </summary>
    public void Close()
    {
        Envirement.Instance.PopFocus();
        GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_OK);
        Destroy(gameObject);
    }

    /// <summary>
    /// Setting transform.parent keeps the world transform, so localScale is reset to one to make
    /// the wheel match the panel's scale.
    /// </summary>
    void OpenWheel(int _idx)
    {
        var obj = GameObject.Instantiate(wheel) as GameObject;
        obj.transform.parent = panel_wheel;
        obj.transform.localScale = Vector3.one;

        obj.GetComponent<WheelController>().Init(_idx);

        isOpen = false;
    }

}
