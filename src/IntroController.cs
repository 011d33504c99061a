/*
 * Plays an intro animation and loads the scene named by sceneName only after the data patch
 * reports back. Start hooks PatchFinish to the patch's finish and error events; Update turns the
 * animation on after two seconds and loads the scene after four, once isPatched is set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class IntroController : MonoBehaviour
{
    public Animator ani;
    public GameObject aniObject;

    public GameObject copyright;

    public string sceneName;
    public PatchController patch;

    private float timer = 0.0f;
    private bool isStart = false;
    private bool isPatched = false;

    // Use this for initialization
    void Start()
    {
        if( Envirement.Instance.isBGM == false )
        {
            Camera.main.GetComponent<AudioListener>().enabled = false;
        }
        // 데이터 패치: 끝나거나 실패하면 다음 씬으로
        patch.EventSetting(gameObject, "PatchFinish");
        patch.ErrorEventSetting(gameObject, "PatchFinish");
        patch.Init();
    }

    void PatchFinish()
    {
        isPatched = true;
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;

        if (timer > 2.0f && isStart == false)
        {
            isStart = true;
            ani.enabled = true;
            aniObject.SetActive(true);
        }
        else if (timer > 4.0f && isStart == true && isPatched)
        {
            // Both conditions must hold: an early patch still waits for the four-second mark, and
            // a slow patch keeps the intro on screen past it.
            SceneManager.LoadScene(sceneName);
        }
    }
}
