/*
 * Runs the coin shop panel. It fills pack coin and price labels from inspector arrays and starts
 * purchases through the object tagged ads_obj, registering itself as the callback target. It
 * grants a one-time 500-coin rate reward and opens a special offer on the fourth enable.
 * ok_pressed refreshes the coin total, notifies the custom banner, re-enables the weapon-selection
 * character that main_menu_1.nec_open hid, and deactivates the panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class nec_selection : MonoBehaviour {

    public Sprite not_available_rate_us;
	/// <summary>
	/// assign_values indexes these by the label arrays, so each must be at least as long as its
	/// matching label array.
	/// </summary>
	public int[] coins_count; 
	public string[] buy_prices;
	public Text[] pack_coins_text_fields; 
	public Text[] pack_price_text_fields; 
	public GameObject settings_panel;
    public GameObject recieved_coins;
    public GameObject rate_us_in_app_image;
    public GameObject weapon_selection_panel;
    public GameObject adv_panel;
    public GameObject main_menu_panel;
    public GameObject canvas;
    public Text text;
    GameObject prev_panel;
    GameObject ads_obj;
    public GameObject not_Coins;
    int backPressed;
    public GameObject Special_Offer_Panel;
    public GameObject r_U_sure_Panel;
    public Text total_coins_text;

    /// <summary>
    /// Repeats Awake's sprite and label setup, then assigns ads_obj from the tag lookup and seeds
    /// first_time_bck to 0 if it is missing.
    /// </summary>
    void Start()
    {
        if (PlayerPrefs.GetInt("rate_us_in_app") == 1)
        {
            rate_us_in_app_image.GetComponent<Image>().sprite = not_available_rate_us;
        }
		assign_values ();
        ads_obj = GameObject.FindGameObjectWithTag("ads_obj");

        if (!PlayerPrefs.HasKey("first_time_bck"))
        {
            PlayerPrefs.SetInt("first_time_bck", 0);

        }
    }

    void OnEnable()
    {
        // How_Many_Times counts enables across sessions and only goes up, so the special offer
        // opens only on the fourth opening ever.
        if (!PlayerPrefs.HasKey("How_Many_Times"))
        {
            PlayerPrefs.SetInt("How_Many_Times", 0);
        }
        PlayerPrefs.SetInt("How_Many_Times", PlayerPrefs.GetInt("How_Many_Times") + 1);
        if (PlayerPrefs.GetInt("How_Many_Times") == 4)
        {
            Special_Offer_Panel.SetActive(true);
        }
    }

    
    /// <summary>
    /// Closing the offer first asks for confirmation; Special_Yes closes both panels, and
    /// Special_No closes only the question.
    /// </summary>
    public void Specia_Offer_Close_Btn()
    {
        r_U_sure_Panel.SetActive(true);
    }

    public void Special_Yes()
    {
        Special_Offer_Panel.SetActive(false);
        r_U_sure_Panel.SetActive(false);

    }
    public void Special_No()
    {
        r_U_sure_Panel.SetActive(false);

    }


    /// <summary>
    /// Awake runs before Start, so the labels and the used-rate sprite are already set when the
    /// panel first appears.
    /// </summary>
    void Awake ()
	{
        if (PlayerPrefs.GetInt("rate_us_in_app") == 1)
        {
            rate_us_in_app_image.GetComponent<Image>().sprite = not_available_rate_us;
        }
        assign_values ();
    }

    public void show_total_coins()
    {

        int c = PlayerPrefs.GetInt("total_coins", 0);
        total_coins_text.text = c.ToString();

    }
    public void ok_pressed()
    {

        


        show_total_coins();


        // Looking up the tag first avoids sending to a missing banner.
        if (GameObject.FindGameObjectWithTag("custom_banner") != null)
        {
            GameObject.FindGameObjectWithTag("custom_banner").SendMessage("screen_change", SendMessageOptions.DontRequireReceiver);
        }

        if (main_menu_panel != null)
        {
            if ((main_menu_panel.activeInHierarchy) && (adv_panel != null))
            {
            }
        }

        // The character is re-enabled only when the settings panel is not open over weapon
        // selection.
        if (weapon_selection_panel.activeInHierarchy)
        {
            if (!settings_panel.activeInHierarchy)
            {
                weapon_selection_panel.SendMessage("make_character_enable");
            }
        }

        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Refreshes every show_values label in the scene from PlayerPrefs.
    /// </summary>
    void show_val()
    {
        show_values[] _shows = (show_values[])GameObject.FindObjectsOfType(typeof(show_values));
        foreach (show_values show in _shows)
        {
            show.show();

        }
    }

    public void set_prev_panel(GameObject setter_obj)
    {
        prev_panel = setter_obj;
    }

    // cash packs //
    public void buy_coins_pack_one()
    {
        // Every pack button finds ads_obj lazily if it is still null, registers this object for
        // the callback, and then requests its pack; without ads_obj nothing happens. The fifth
        // button requests the special offer, and offer_complete_special closes that panel.
        Debug.Log("pack one");
        if (ads_obj == null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }
        if (ads_obj != null)
        {
            ads_obj.SendMessage("get_callback_gameobject", this.gameObject);
            ads_obj.SendMessage("buy_cash_pack_1");
        }
    }

    public void buy_coins_pack_two()
    {
        Debug.Log("pack two");
        if (ads_obj == null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }
        if (ads_obj != null)
        {
            ads_obj.SendMessage("get_callback_gameobject", this.gameObject);
            ads_obj.SendMessage("buy_cash_pack_2");
        }
    }

    public void buy_coins_pack_three()
    {
        Debug.Log("pack three");
        if (ads_obj == null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }
        if (ads_obj != null)
        {
            ads_obj.SendMessage("get_callback_gameobject", this.gameObject);
            ads_obj.SendMessage("buy_cash_pack_3");
        }
    }

    public void buy_coins_pack_fourth()
    {
        Debug.Log("pack fourth");
        if (ads_obj == null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }
        if (ads_obj != null)
        {
            ads_obj.SendMessage("get_callback_gameobject", this.gameObject);
            ads_obj.SendMessage("buy_cash_pack_4");
        }
    }

    public void buy_coins_pack_fifth()
    {
        Debug.Log("pack fifth");
        if (ads_obj == null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }
        if (ads_obj != null)
        {
            ads_obj.SendMessage("get_callback_gameobject", this.gameObject);
            ads_obj.SendMessage("buy_SPECIAL_OFFER");
        }
    }

    /// <summary>
    /// Copies coins_count[i] and buy_prices[i] into the i-th labels, then sends get_values_of_coins
    /// to ads_obj when one is found.
    /// </summary>
    public void assign_values ()
	{
		for(int i=0; i<pack_coins_text_fields.Length; i++)
		{
			pack_coins_text_fields [i].text = coins_count [i].ToString(); 
		}
		for(int i=0; i<pack_price_text_fields.Length; i++)
		{
			pack_price_text_fields [i].text = buy_prices [i].ToString(); 
		}
        if (ads_obj == null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }
        if (ads_obj != null)
        {
            ads_obj.SendMessage("get_values_of_coins");
        }
    }

    /// <summary>
    /// rate_us_in_app makes this a one-time reward. The first call marks it, swaps in the
    /// unavailable sprite, adds 500 coins (12100 becomes 12600) and tells the canvas to
    /// update_coins; later calls return at once.
    /// </summary>
    public void in_app_rate_us()
    {
        if (PlayerPrefs.GetInt("rate_us_in_app") == 1)
        {
            return;
        }
        PlayerPrefs.SetInt("rate_us_in_app", 1);
        rate_us_in_app_image.GetComponent<Image>().sprite = not_available_rate_us;
        recieved_coins.SetActive(true);
        int coins = PlayerPrefs.GetInt("total_coins");
        coins += 500;
        PlayerPrefs.SetInt("total_coins", coins);
        canvas.SendMessage("update_coins");

    }

    /// <summary>
    /// Shows the new total before hiding the reward popup.
    /// </summary>
    public void recived_btn_ok()
    {
        int coins = PlayerPrefs.GetInt("total_coins");
        text.text = coins.ToString();

        recieved_coins.SetActive(false);
    }

    public void offer_complete_special()
    {
        Special_Offer_Panel.SetActive(false);
    }

}
