using UnityEngine;

public class SceneManager : MonoBehaviour
{
	public static SceneManager sharedManager { get; set; }
	public void changeScene(string sceneName, object sceneData = null) { }
	public void changeSceneAsync(string sceneName, object sceneData = null) { }
}
