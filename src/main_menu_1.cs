/*
 * Runs the main menu scene. Start writes default PlayerPrefs and, on later runs, shows the saved
 * name, rank and rank bar. It then either shows the menu at once when coming back from another
 * scene, or shows a splash and, one second later, either the info form or the menu. Button
 * handlers switch which panels are active and forward tutorial steps by SendMessage to the object
 * tagged tut_manager_for_main_menu. Ads and purchases go through the object tagged ads_obj, and a
 * chain of coroutines cycles FighterImages every three seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using System.Collections;


public class main_menu_1 : MonoBehaviour
{

    public Image imag;
    public Sprite[] Hero_Images;
    public GameObject MoreGamesBanner;
    public GameObject[] FighterImages;
    public GameObject banner_go;

    int levels_unlocked = 1;

    /// <summary>
    /// Set by mission_btn_pressed; it is static, so other scripts can read the chosen mission
    /// without a reference to this menu.
    /// </summary>
    public static int mission_no;

    public Text coins_text;

    /// <summary>
    /// True means muted; PlayerPrefs stores this as "yes" under Music or Sound.
    /// </summary>
    bool isMusicMute;
    public bool isSoundMute;

    public GameObject close_btn;

    public GameObject level_selection_panel;
    public GameObject setting_menu_panel;

    public GameObject main_menu_panel;
    public GameObject Weapon_Selection;
    public GameObject rate_us_panel;
    public GameObject adv_panel;

	public GameObject nec_panel;
    public GameObject want_to_rate;

    public GameObject share_panel;
    public GameObject loading_panel;
    int total_coins;
    private int level_no;
    private GameObject ads_obj;
    /// <summary>
    /// Lets exit show the want-to-rate prompt at most once for this menu instance.
    /// </summary>
    private bool once;
    public GameObject[] anim;
    /// <summary>
    /// When this is true at Start, the splash is skipped and the flag is reset, so it affects only
    /// one load of the scene.
    /// </summary>
    public static bool coming_from_inner_scene = false;
    public GameObject fadeIMG, VideoFrame;
    public GameObject music;
    public GameObject bubbleparticle;
    public GameObject Splash_Screen;
    /// <summary>
    /// Latches once Update has hidden the splash, so SetActive(false) runs only once.
    /// </summary>
    bool is_Splash;
    public GameObject tutorials;
    public GameObject videoSkipBtn;
    bool first_time_video;
    public GameObject unlockAllEpisodes;
    public GameObject get_info_panel;
    public Text player_name;
    public Image player_image;
    public Text player_rank;
    public Image rank_bar;
    int characterNum;
    /// <summary>
    /// When true, Start does not activate the splash screen, but the delayed menu coroutine still
    /// runs.
    /// </summary>
    public static bool dummy;
    

    void Start()
    {
        // Each default is written only when its key is absent, so defaults apply only on first
        // launch; a new player starts with 12100 coins.
        if (!PlayerPrefs.HasKey("total_coins"))
        {
            PlayerPrefs.SetInt("total_coins", 12100);

        }

        if (!PlayerPrefs.HasKey("yes_no_rate_us"))
        {
			

			PlayerPrefs.SetInt("yes_no_rate_us", 1);

        }
        if (!PlayerPrefs.HasKey("first_time_vid"))
        {
            

            PlayerPrefs.SetInt("first_time_vid", 1);

        }
        if (!PlayerPrefs.HasKey("first_time_Info"))
        {
            

            PlayerPrefs.SetInt("first_time_vid", 0);

        }
        // A missing "first_time" key means there is no profile yet; otherwise the saved name, rank
        // and "percentage" are shown, and "percentage" is used directly as the 0 to 1 fillAmount.
        if (!PlayerPrefs.HasKey("first_time"))
        {
            

            PlayerPrefs.SetInt("first_time",0);

        }
        else
        {
            player_name.text = (PlayerPrefs.GetString("name"));
            player_rank.text = (PlayerPrefs.GetInt("current_rank")).ToString();
            float playerPercentage = PlayerPrefs.GetFloat("percentage");
            rank_bar.fillAmount = playerPercentage;
        }

        // Matches what music_clicked and sound_clicked write. A missing key reads as an empty
        // string, which counts as not muted.
        if (PlayerPrefs.GetString("Music") == "yes")
        {
            isMusicMute = true;
        }
        else
        {

            isMusicMute = false;

        }
        if (PlayerPrefs.GetString("Sound") == "yes")
        {
            isSoundMute = true;

        }
        else
        {

            isSoundMute = false;

        }
        level_no = game_data.Instance.get_level_no();
        if (coming_from_inner_scene)
        {

            coming_from_inner_scene = false;
            main_menu_panel.SetActive(true);
            // Returning players get the dev ad call only when read_date.dev_release is set.
            if (read_date.dev_release)
            {
                show_ads_dev();
            }
            Debug.Log("COMING FROMM OTHER SCENE");

        }
        else
        {
            Debug.Log("COMING FROMM OTHER SCENE......ELSE");
            if (!dummy)
            {
                Splash_Screen.SetActive(true);
            }

            StartCoroutine(RemoveSplash_ShowMenu());
        }

        // ads_obj is looked up only here; show_ads, show_ads_dev and unlock_Episodes_Btn_Pressed
        // do nothing while it is null.
        if (GameObject.FindGameObjectWithTag("ads_obj") != null) {
			ads_obj = GameObject.FindGameObjectWithTag ("ads_obj");
		}
            
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        total_coins = PlayerPrefs.GetInt("total_coins");
        coins_text.text = total_coins.ToString();
        // The slideshow starts at index 1, so FighterImages needs at least two entries.
        ShowImage(1);
        
    }

    /// <summary>
    /// GetInt returns 0 for a missing "first_time_Info" key, so the info form also shows on the
    /// first run. Enabling the Animator starts the splash fade that Update watches.
    /// </summary>
    IEnumerator RemoveSplash_ShowMenu()
    {
        yield return new WaitForSeconds(1);
        if (PlayerPrefs.GetInt("first_time_Info")==0)
        {
            get_info_panel.SetActive(true);
        }
        else
        {
            main_menu_panel.SetActive(true);
        }
        

        Splash_Screen.GetComponent<Animator>().enabled = true;
    }

    void Update()
    {
        // Runs every frame; once the splash Image alpha falls to 0.2 or below, the splash object
        // is hidden.
        if (Splash_Screen.GetComponent<Image>().color.a <= 0.2f)
        {
            if (!is_Splash)
            {
                Splash_Screen.SetActive(false);
                is_Splash = true ;
            }
        }
    }

    /// <summary>
    /// Setting first_time_Info to 1 sends later launches straight to the menu, and the labels are
    /// refreshed from game_data at the same time.
    /// </summary>
    public void back_from_info()
    {
        PlayerPrefs.SetInt("first_time_Info", 1);
        player_name.text =((game_data.Instance.Player_name).ToString());
        player_rank.text = ((game_data.Instance.player_rank).ToString());
        get_info_panel.SetActive(false);
        main_menu_panel.SetActive(true);
    }

    /// <summary>
    /// Moving to level selection hides the bubble particles, the ad panel, every anim object and
    /// the close button; back_of_level_selection_pressed turns the particles, menu and close button
    /// back on.
    /// </summary>
    public void play_btn_presssed()
    {
        if (tut_manager_for_main_menu.is_tut_running)
        {
            GameObject.FindGameObjectWithTag("tut_manager_for_main_menu").SendMessage("Menu_Play_Btn");
        }

        banner_go.SendMessage("screen_change",SendMessageOptions.DontRequireReceiver);
        bubbleparticle.SetActive(false);

        main_menu_panel.SetActive(false);
        
        adv_panel.SetActive(false);
        level_selection_panel.SetActive(true);
        main_menu_panel.SetActive(false);

        if (anim.Length > 0) {

            foreach (GameObject item in anim)
            {
                item.SetActive (false);
            }

        }
        close_btn.SetActive(false);

    }

    public void show_pop_up()
    {
        rate_us_panel.SetActive(true);
    }



    /// <summary>
    /// Checks run in order. If rate_us_pressed is 1, the share panel shows. If yes_no_rate_us is -1
    /// on the first exit, the prompt shows. If it is 1, the rate popup shows. Otherwise the app
    /// quits. Start seeds 1, and yes_or_no(0) stores 0, after which exit quits directly.
    /// </summary>
    public void exit()
    {
		

		if (PlayerPrefs.GetInt ("rate_us_pressed") == 1) {
			share_panel.SetActive (true);
			return;
		}


        if (!once && PlayerPrefs.GetInt("yes_no_rate_us") == -1)
        {
            want_to_rate.SetActive(true);
            once = true;
            return;
        }
        if (PlayerPrefs.GetInt("yes_no_rate_us") == 1)
        {
            show_pop_up();
            return;
        }

        Application.Quit();

    }

    /// <summary>
    /// 1 stores consent and opens the rate popup, 0 stores refusal and quits, and any other value
    /// does nothing.
    /// </summary>
    public void yes_or_no(int temp)
    {
        if (temp == 1)
        {
            want_to_rate.SetActive(false);
            PlayerPrefs.SetInt("yes_no_rate_us", 1);
            show_pop_up();
        }
        else if (temp == 0)
        {
            want_to_rate.SetActive(false);
            PlayerPrefs.SetInt("yes_no_rate_us", 0);
            Application.Quit();
        }
    }

    public void more_game_pressed()
    {

        Application.OpenURL(links.more_games_link);


    }

    /// <summary>
    /// The level is stored in game_data before the loading panel starts, so it is already set when
    /// loading begins; "start_loading" receives the string "1".
    /// </summary>
    public void level_btn_pressed(int level_no_pressed)
    {
		

        banner_go.SendMessage("screen_change",SendMessageOptions.DontRequireReceiver);

        if (tut_manager_for_main_menu.is_tut_running)
        {
            GameObject.FindGameObjectWithTag("tut_manager_for_main_menu").SendMessage("get_Pack_Play");
        }

        level_no = level_no_pressed;
        game_data.Instance.level_no = level_no;

        level_selection_panel.SetActive(false);
        adv_panel.SetActive(false);
        loading_panel.SetActive(true);
        loading_panel.SendMessage("start_loading", "1");

    }

    /// <summary>
    /// A mission button. Turning the panel off and on reruns level_selection_locking.OnEnable, so
    /// the chosen mission's slots show.
    /// </summary>
    public void mission_btn_pressed(int mission)
    {
        mission_no = mission;
        level_selection_panel.SetActive(false);
        level_selection_panel.SetActive(true);
    }

    public void back_of_level_selection_pressed()
    {
        banner_go.SendMessage("screen_change",SendMessageOptions.DontRequireReceiver);
        bubbleparticle.SetActive(true);
        level_selection_panel.SetActive(false);
        main_menu_panel.SetActive(true);
        close_btn.SetActive(true);

    }
    /// <summary>
    /// The new state is saved before sprite_swap is sent, because sprite_swap reads "Music" from
    /// PlayerPrefs to choose the sprite.
    /// </summary>
    public void music_clicked(GameObject button_clicked)
    {
        if (tut_manager_for_main_menu.is_tut_running)
        {
            GameObject.FindGameObjectWithTag("tut_manager_for_main_menu").SendMessage("Setting_Sound_Clicked");
        }

        if (isMusicMute == false)
        {
            isMusicMute = true;
            PlayerPrefs.SetString("Music", "yes");
        }
        else
        {

            isMusicMute = false;
            PlayerPrefs.SetString("Music", "no");
            //will unmute
        }
        button_clicked.SendMessage("sprite_swap");

    }


    /// <summary>
    /// Same order as music_clicked; sprite_swap2 reads "Sound", so the setting must be saved first.
    /// </summary>
    public void sound_clicked(GameObject sound_btnClicked)
    {
        if (tut_manager_for_main_menu.is_tut_running)
        {
            GameObject.FindGameObjectWithTag("tut_manager_for_main_menu").SendMessage("Setting_Sound_Clicked");
        }

        if (isSoundMute == false)
        {
            isSoundMute = true;
            PlayerPrefs.SetString("Sound", "yes");
        }
        else
        {

            isSoundMute = false;
            PlayerPrefs.SetString("Sound", "no");
            //will unmute
        }
        sound_btnClicked.SendMessage("sprite_swap2");
    }


    public void show_ads()
    {

        if (ads_obj != null)
        {
            ads_obj.SendMessage("start_ad");
        }

    }

    public void show_ads_dev()
    {

        if (ads_obj != null)
        {
            ads_obj.SendMessage("start_ad_dev");
        }

    }

    /// <summary>
    /// Opens the coin shop over the current screen. If weapon selection is visible, its character
    /// is disabled; nec_selection.ok_pressed sends make_character_enable when the shop closes.
    /// </summary>
    public void nec_open()
    {
        banner_go.SendMessage("screen_change",SendMessageOptions.DontRequireReceiver);
        if (tut_manager_for_main_menu.is_tut_running)
        {
            GameObject.FindGameObjectWithTag("tut_manager_for_main_menu").SendMessage("Character_Selection_Coins");
        }

        if (nec_panel.activeSelf == false)
        {
            nec_panel.SetActive(true);
        }

        if (Weapon_Selection.activeInHierarchy)
        {
            Weapon_Selection.SendMessage("make_character_disable");
        }
    }

    public void close_btn_rate_us()
    {
        Application.Quit();
    }

    public void close_btn_share_us()
    {
        Application.Quit();
    }

    /// <summary>
    /// Once rate_us_pressed is 1, every later exit shows the share panel instead of the rate
    /// prompts.
    /// </summary>
    public void  rate_us_main_menu()
	{
		PlayerPrefs.SetInt ("rate_us_pressed", 1);
        Application.OpenURL(links.rate_us_link);
    }

    public void simple_share()
    {
		Share s = FindObjectOfType (typeof(Share)) as Share;
		s.share_game ();
    }

    public void fb_link()
    {
        Application.OpenURL(links.fb_link);
    }

    /// <summary>
    /// Rereads total_coins from PlayerPrefs, so the label also picks up coins written by other
    /// scripts.
    /// </summary>
    public void update_coins()
    {
        coins_text.text = PlayerPrefs.GetInt("total_coins").ToString();

    }


    public void close_share_btn()
    {

        share_panel.SetActive(false);
        Application.Quit();



    }


    public void fighter_btn_pressed()
    {
        banner_go.SendMessage("screen_change",SendMessageOptions.DontRequireReceiver);

        if (tut_manager_for_main_menu.is_tut_running)
        {
            GameObject.FindGameObjectWithTag("tut_manager_for_main_menu").SendMessage("Level_Btn");
        }

        Weapon_Selection.SetActive(true);
        main_menu_panel.SetActive(false);
        adv_panel.SetActive(false);

    }


    /// <summary>
    /// If first_time_vid is 0, the skip button is hidden for this play and the flag is set to 1, so
    /// later plays can be skipped. The fade image shows first, and PlayVideo switches screens after
    /// the delay.
    /// </summary>
    public void StreamVideo()
    {
        if (!first_time_video)
        {
            if (PlayerPrefs.GetInt("first_time_vid") == 0)
            {
                videoSkipBtn.SetActive(false);
                PlayerPrefs.SetInt("first_time_vid", 1);
                first_time_video = true;
            }
        }
        fadeIMG.SetActive(true);
        bubbleparticle.SetActive(false);
        StartCoroutine(PlayVideo());

    }

    public void StopVideoStream()
    {
        tutorials.SetActive(true);
        main_menu_panel.SetActive(true);
        music.SetActive(true);
        VideoFrame.SetActive(false);
        bubbleparticle.SetActive(true);
    }

    /// <summary>
    /// The 1.2 second wait lets fadeIMG cover the change before the menu and music are turned off
    /// and the video frame appears; StopVideoStream reverses this and also shows tutorials.
    /// </summary>
    IEnumerator PlayVideo()
    {
        yield return new WaitForSeconds(1.2f);
        main_menu_panel.SetActive(false);
        music.SetActive(false);
        fadeIMG.SetActive(false);
        VideoFrame.SetActive(true);
        Stream.is_Playing_Video = true;
    }

    public void Unlock_Episodes()
    {
        unlockAllEpisodes.SetActive(true);
    }

    public void close_Unlcok_allEpisode_Panel()
    {
        unlockAllEpisodes.SetActive(false);
    }

    /// <summary>
    /// This object is registered as the callback target before the purchase request, so the ads
    /// object can report back here.
    /// </summary>
    public void unlock_Episodes_Btn_Pressed()
    {
        if (ads_obj != null)
        {
            ads_obj.SendMessage("get_callback_gameobject", this.gameObject);
            ads_obj.SendMessage("buy_unlock_all_episodes");
        }
    }

    /// <summary>
    /// Sets levels_unlocked to 21. For mission_sel_locking, 21 / 21 = 1, which opens missions 0 and
    /// 1. The off/on toggle reruns the panel's OnEnable handlers so the new count shows.
    /// </summary>
    public void purchased_complete_unlock_episode()
    {
        unlockAllEpisodes.SetActive(false);

        PlayerPrefs.SetInt("levels_unlocked",21);
        level_selection_panel.SetActive(false);
        level_selection_panel.SetActive(true);


    }

    public void ShowImage(int num)
    {
        FighterImages[num].SetActive(true);
        StartCoroutine(ShowNextPic(num));

    }
    

    /// <summary>
    /// Each image shows for three seconds, then the index advances and wraps to 0 after the last
    /// one; with four images the order is 1, 2, 3, 0, 1. Each step starts a new coroutine through
    /// ShowImage.
    /// </summary>
    IEnumerator ShowNextPic(int num)
    {
        yield return new WaitForSeconds(3);
        FighterImages[num].SetActive(false);
        num++;
        if (num > FighterImages.Length - 1)
        {
            num = 0;
            ShowImage(num);
        }
        else
        {
            ShowImage(num);
        }
    }

    public void Close_More_Games_Banner()
    {
        MoreGamesBanner.SetActive(false);
    }

}
