using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Toggle button image: image_2 when the saved setting is "yes", meaning muted, otherwise image_1.
/// </summary>
public class sprite_switch : MonoBehaviour {

	 public Sprite image_1;
	public   Sprite image_2;
	/// <summary>
	/// Set on the sound button, so that its start shows the Sound setting and not the Music one.
	/// </summary>
	public bool is_sound_btn;

	Image image_com;
    SpriteRenderer spriteRenderer;
	// Use this for initialization
	void Start () {
        
		image_com = this.gameObject.GetComponent<Image> ();
       
       
        if (PlayerPrefs.GetString("Music") == "yes")
        {

            image_com.sprite = image_2;


        }
        else
        {

            image_com.sprite = image_1;

        }

        // The music button keeps the Music sprite; only the sound button goes on to the Sound setting.
        if (!is_sound_btn)
        {
            return;
        }
        if (PlayerPrefs.GetString("Sound") == "yes")
        {

            image_com.sprite = image_2;


        }
        else
        {

            image_com.sprite = image_1;

        }
    }

    /// <summary>
    /// Called by main_menu_1.music_clicked after it saves the new setting, so this reads the
    /// updated value.
    /// </summary>
    public void sprite_swap()
    {
        if (PlayerPrefs.GetString("Music") == "yes")
        {

            image_com.sprite = image_2;


        }
        else
        {

            image_com.sprite = image_1;

        }
    }
    /// <summary>
    /// The Sound counterpart, called by main_menu_1.sound_clicked.
    /// </summary>
    public void sprite_swap2()
    {
        if (PlayerPrefs.GetString("Sound") == "yes")
        {

            image_com.sprite = image_2;


        }
        else
        {

            image_com.sprite = image_1;

        }
    }
}
