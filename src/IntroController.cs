using UnityEngine;
using UnityEngine.SceneManagement;

public class IntroController : MonoBehaviour
{
    public Animator ani;
    public GameObject aniObject;

    public GameObject copyright;

    public string sceneName;

    private float timer = 0.0f;
    private bool isStart = false;

    // Use this for initialization
    void Start()
    {
        if( Envirement.Instance.isBGM == false )
        {
            Camera.main.GetComponent<AudioListener>().enabled = false;
        }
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
        else if (timer > 4.0f && isStart == true)
        {
            SceneManager.LoadScene(sceneName);
        }
    }
}
