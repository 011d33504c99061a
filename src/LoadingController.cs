using UnityEngine;
using UnityEngine.SceneManagement;

// Loading scene: loads the scene booked in Envirement.nextSceneName.
public class LoadingController : MonoBehaviour {

	void Start () {
		SceneManager.LoadSceneAsync(Envirement.Instance.nextSceneName);
	}
}
