using UnityEngine;

/// <summary>
/// Music and sounds. The saved "Music" and "Sound" are "yes" when muted, as main_menu_1 saves them.
/// </summary>
public class sound_manager : MonoBehaviour
{
	public AudioClip coin_sound;
	public AudioClip request_air_support_sound;

	AudioSource music;

	void Awake ()
	{
		music = GetComponent<AudioSource> ();
	}

	void Update ()
	{
		music.mute = PlayerPrefs.GetString ("Music") == "yes";
	}

	public void play_coin_sound ()
	{
		play (coin_sound);
	}

	public void play_request_air_support ()
	{
		play (request_air_support_sound);
	}

	void play (AudioClip clip)
	{
		if (PlayerPrefs.GetString ("Sound") != "yes") {
			AudioSource.PlayClipAtPoint (clip, transform.position);
		}
	}
}
