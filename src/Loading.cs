using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Scene change through a loading scene: LoadScene opens the loading scene, whose Loading then
/// loads the target asynchronously; processPercent (0..1) follows the load for the progress bar.
/// </summary>
public class Loading : MonoBehaviour
{
	static string targetScene;

	public float processPercent;
	AsyncOperation operation;

	/// <param name="showLoading">go through loadingScene; false loads target at once</param>
	public static void LoadScene(string target, string loadingScene, bool showLoading)
	{
		// a race left from its pause or result menu has time stopped; the next scene starts in game time
		TimeManager.scale = 1f;
		if (!showLoading || string.IsNullOrEmpty(loadingScene))
		{
			SceneManager.LoadScene(target);
			return;
		}
		targetScene = target;
		SceneManager.LoadScene(loadingScene);
	}

	void Start()
	{
		processPercent = 0;
		if (!string.IsNullOrEmpty(targetScene))
		{
			operation = SceneManager.LoadSceneAsync(targetScene);
			targetScene = null;
		}
	}

	void Update()
	{
		if (operation != null)
		{
			processPercent = operation.isDone ? 1f : operation.progress;
		}
	}
}
