using UnityEngine;

/// <summary>
/// The story video player, on main_menu_1.VideoFrame. main_menu_1.PlayVideo sets is_Playing_Video
/// when the frame opens; once the clip has played through, the video ends and the menu comes back.
/// Drawing the clip's picture and sound is the device's and is not done here: clip_length, set by
/// the scene, stands in for the clip.
/// </summary>
public class Stream : MonoBehaviour
{
	public static bool is_Playing_Video = false;

	/// <summary>
	/// The clip's length in seconds.
	/// </summary>
	public float clip_length;

	float played;

	void OnEnable ()
	{
		played = 0;
	}

	void Update ()
	{
		if (!is_Playing_Video) {
			return;
		}
		played += Time.deltaTime;
		if (played >= clip_length) {
			gameObject.SendMessageUpwards ("StopVideoStream");
		}
	}

	/// <summary>
	/// The frame is turned off when the clip ends and by the skip button (main_menu_1.StopVideoStream).
	/// </summary>
	void OnDisable ()
	{
		is_Playing_Video = false;
	}
}
