using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The loading scene: it loads the scene named by SCENE, which the callers set before they load
/// Loading.
/// </summary>
public class LoadingScreen : MonoBehaviour
{
	public static string SCENE = "Menu";

	void Start()
	{
		SceneManager.LoadScene(SCENE);
	}
}
