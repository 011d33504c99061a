using System.Runtime.InteropServices;
using System.IO;
using UnityEngine;
using System.Collections;

public class ShareSNS : MonoBehaviour {
    [SerializeField] private SFXController sfx;
    [SerializeField] private AudioClip clip_capture;
    [SerializeField] private UISprite sprite_shutter;
    [SerializeField] private GameObject obj_capture;
    private float timerate = 0.016f;

    public void ShareSns() {
        StartCoroutine(SaveShareSNS());
    }

    IEnumerator SaveShareSNS()
    {
        Time.timeScale = 0;

        if (GetComponent<GameController>() != null) {
            GetComponent<GameController>().PauseGame(true);
        }
        else if(GetComponent<InfinityFlyGameController>() != null) {
            GetComponent<InfinityFlyGameController>().PauseGame(true);
        }
        else if (GetComponent<HalloGameController>() != null) {
            GetComponent<HalloGameController>().PauseGame(true);
        }

        if (sfx == null)
        {
            sfx = GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>();
        }
        sfx.PlayOneShot(clip_capture);

        string filePath = string.Format("{0}/screenshot.png", Application.persistentDataPath);

        if (File.Exists(filePath)) {
            File.Delete(filePath);
        }

        yield return new WaitForEndOfFrame();

        sprite_shutter.alpha = 1f;
        obj_capture.SetActive(true);

        float t = 1;
        while (t >= 0) {
            t -= timerate * 2;
            sprite_shutter.alpha = Mathf.Clamp(t, 0, 1);
            yield return new WaitForEndOfFrame();
        }

        // 0프레임이면 플래쉬UI 꺼짐
        obj_capture.SetActive(false);
        yield return new WaitForEndOfFrame();
        // 촬영
        Application.CaptureScreenshot("screenshot.png");

        obj_capture.SetActive(true);
        while (!File.Exists(filePath)) {
            yield return new WaitForEndOfFrame();
        }
  
        t = 0;
        while (t < 1)
        {
            t += timerate;
            yield return new WaitForEndOfFrame();
        }

        obj_capture.SetActive(false);
 
        Time.timeScale = 1;

        #region 공유
        Share_SNS(filePath, "Floaty Balloon", "https://play.google.com/store/apps/details?id=com.Zalnorel.FloatyBalloon");
        #endregion
    }

    #region 외부연동
    [DllImport("__Internal", EntryPoint = "_SNS")]
    static extern void _SNS(string _dataPath, string _message, string _url);

    public static void Share_SNS(string path, string message, string url)
    {
        #if !UNITY_EDITOR && UNITY_IOS
        _SNS(path, message, url);
        #endif

        #if UNITY_EDITOR
        Debug.Log(string.Format("{0} {1} {2}", path, message, url));
        #endif

        #if !UNITY_EDITOR && UNITY_ANDROID
        Share.OpenShareDialog(message, url, path);
        #endif
    }
    #endregion
}

public static class Share
{
    public static void OpenShareDialog(string title, string text, string path)
    {
        // call android plugin
        var jo = new AndroidJavaClass("net.agasper.unitysharingplugin.Sharing");

        Debug.Log("copy connect : " + path);
        if (File.Exists(jo.CallStatic<string>("GetImagePath")))
        {
            File.Delete(jo.CallStatic<string>("GetImagePath"));
        }
        File.Copy(path, jo.CallStatic<string>("GetImagePath"));
        Debug.Log("copy success");
        jo.CallStatic("Share", title, text, 1);
        Debug.Log("share");
    }
}
