using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Toggle button image: image_2 when the saved setting is "yes", meaning muted, otherwise image_1.
/// </summary>
public class sprite_switch : MonoBehaviour {

	 public Sprite image_1;
	public   Sprite image_2;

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

        // This check runs after the music one, so at start the Sound setting decides the sprite.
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
