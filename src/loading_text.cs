/*
 * Runs the loading screen: start_loading loads a named scene and start_loading_loaded reloads the
 * current one, both through a coroutine that fills the bars and percentage text until the scene
 * activates.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class loading_text : MonoBehaviour 
{
	public GameObject[] objs;
	public Text percentage_loaded;
	public Image loading_bar,loading_bar_bg;
	private int changer;
	private int looper;
	bool loaded;

	bool next_pressed;
	int counter;
	void OnEnable()
	{
		loaded = false;
		if (objs.Length > 0) {
			foreach (GameObject gm in objs) {
				if (gm != null) {
					gm.SetActive (false);
				}
			}
		}
	}
	void Update()
	{
		looper++;
		// Every eighth frame advances changer and calls assign_string.
		if (looper >= 8) {
			looper = 0;
			changer++;
			assign_string ();
		}
	}

	public void start_loading(string scene_name)
	{
		StartCoroutine (AsynchronousLoad (scene_name));
	}
	public void start_loading_loaded()
	{
		string the_name = SceneManager.GetActiveScene ().name;
		StartCoroutine (AsynchronousLoad (the_name));
	}
	IEnumerator AsynchronousLoad (string scene)
	{
		yield return null;
		AsyncOperation ao = SceneManager.LoadSceneAsync (scene);
		// With activation held back, progress stops at 0.9; the loop then shows 99% for 15 more
		// frames before allowing activation and setting loaded, which ends the loop.
		ao.allowSceneActivation = false;
		while (!ao.isDone && !loaded) {
			// [0, 0.9] > [0, 1]
			float progress = Mathf.Clamp01(ao.progress / 0.9f);
			loading_bar.fillAmount = ao.progress;
			loading_bar_bg.fillAmount = ao.progress;

			// Uses the rescaled value, so 0.45 shows as 50%.
			float progress_float = progress * 100;
			int percentage = (int)progress_float;
			// Loading completed
			if (ao.progress == 0.9f) {
				if (counter >= 15) {
					loaded = true;
					percentage_loaded.text = "Done";
					loading_bar.fillAmount=1;
					loading_bar_bg.fillAmount=1;
					ao.allowSceneActivation = true;
				} else {
					loading_bar.fillAmount = 0.98f;
					loading_bar_bg.fillAmount = 0.98f;
					counter++;
				
					percentage_loaded.text = "99%";
				}
			
			} else {
				percentage_loaded.text = percentage.ToString () + "%";
			}

			yield return null;
		}
	}

	public void onlick_next_pressed()
	{
		// next_pressed is only recorded once loading has finished.
		if (loaded) {
			next_pressed = true;
		}
	}

	public void assign_string()
	{
	}
}
