using UnityEngine;

public class ScenePicker : MonoBehaviour 
{
	private int currentScene = 0;

	void Awake ()
	{
		// Survives scene loads so currentScene keeps counting across them.
		DontDestroyOnLoad(gameObject);
	}

	void OnGUI () 
	{
		// change the number in the following line to be the total number of levels you have added
		if (GUI.Button(new Rect(Screen.width / 2 - 50, 50, 100, 20), "Next Scene"))
		{
			// After scene 8 the index wraps back to scene 0.
			if (currentScene == 8)
			{
				currentScene = 0;
				# pragma warning disable
				Application.LoadLevel(currentScene);
				Destroy(gameObject);
				return;
			}
			else
			{
				currentScene ++;
			}
			# pragma warning disable
			Application.LoadLevel(currentScene);
		}
	
	}
}
