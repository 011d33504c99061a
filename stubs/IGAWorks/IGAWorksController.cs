// Stand-in for IGAWorksController, the analytics SDK's controller object. The game only reads its app key
// (sent as client_id with purchase receipts); no analytics is sent here.
using UnityEngine;

public class IGAWorksController : MonoBehaviour {
    private static IGAWorksController _instance;

    public static IGAWorksController Instance {
        get {
            if (_instance == null) {
                _instance = FindObjectOfType(typeof(IGAWorksController)) as IGAWorksController;
                if (_instance == null) {
                    _instance = new GameObject("IGAWorks").AddComponent<IGAWorksController>();
                }
            }
            return _instance;
        }
    }

    public string apikey = "YOUR_IGAWORKS_APP_KEY";

    void Awake() {
        DontDestroyOnLoad(gameObject);
    }
}
