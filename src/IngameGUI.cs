/*
 * Runs the in-level interface. Start sets up the hero portrait. Update drains the paid-life, magic
 * and hurricane cooldown bars each frame. game_ended either shows the fail panel or, on a win,
 * runs calculate_scores, which saves coins, the level unlock and rank points to PlayerPrefs and
 * opens the success panel. That panel counts its kill and coin labels up through SetNumbers and
 * SetNumbersforCoin, whose delayed coroutines raise the flags Update reads. Pause, help and
 * navigation handlers switch panels, set Time.timeScale and reach the loading panel, player and
 * ads objects by SendMessage.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class IngameGui : MonoBehaviour
{
	public static int ads_counter =0;
	public GameObject InGame_Tutorials;

	int	 level_rank_reward;

	public Text rank_number;
	public GameObject rank_reward_show_panel;

	public GameObject Nec_Panel;

	public GameObject ingame_panel,
	joyPad,
	handle,
	level_fail_panel,
	level_success_panel,
	loading_panel,
	pause_panel,
	rate_us_panel,
	share_us_panel,
	want_to_rate,
	doubled_panel,
	share_added_coins,
	adv_panel,
	help_panel;
	public GameObject controls;
	public GameObject[] ingame_btn;

	public GameObject touch_joystick;
	public GameObject handle_of_joystick;

	public Text game_end_total_coins,
	game_end_total_time,
	game_end_enemies_killed,
	double_coins_text;
	/// <summary>
	/// Seconds shown by update_time_gui and formatted for the end screen; Awake sets it to 0.
	/// </summary>
	public float time_remain;
	public Text time_remain_text;

	private int total_coins;
	private bool game_status;
	private int level_no;
	private GameObject ads_obj;
	bool should_show_rate_us = false;

	/// <summary>
	/// Keeps the first rate prompt in wait_Before_Show from opening more than once for this
	/// instance.
	/// </summary>
	bool once = false;
	/// <summary>
	/// Set by game_ended; once true, update_time_gui stops refreshing the clock.
	/// </summary>
	bool game_ended_bool;

	private float level_Bar_Value = 0.5f;

	private float animation_time =1400f;
	/// <summary>
	/// Static, so it keeps counting across level loads; check_is_heyzap_avail uses whether it is
	/// odd to space out the share prompt.
	/// </summary>
	public  static int rate_us_iterator = 1;

	float time_taken_to_com_level;

	void Start()
	{
		InGame_Tutorials.SetActive (true);

		Add_Now		= false;
		Add_Coins_Now = false;

		time_Remaining = waitTime_For_Magic;
		magic_Time_Remain.text = string.Empty;


		time_Remaining_Hurricane = waitTime_For_Hurricane;

		level_Bar_Value = 0.0f;

		// A static keeps its value across scene loads, so the kill counter for the level bar is
		// cleared for each new level.
		EnemyAI.Death_Count_For_Bar = 0;

		game_manager_script = GameObject.FindGameObjectWithTag ("Ingamegui").GetComponent<GameManager>();
		level_no 			= game_data.Instance.level_no;
		game_ended_bool 	= false;
		total_coins 		= PlayerPrefs.GetInt ("total_coins");
		// The ads object is optional; show_ads and no_ads check it for null before sending
		// messages.
		if (GameObject.FindGameObjectWithTag ("ads_obj") != null) {
			ads_obj = GameObject.FindGameObjectWithTag ("ads_obj");
		}


		// Character numbers 1 to 4 pick Hero_Images[0] to [3] for both portrait and image; any
		// other number leaves the sprites and name as set in the scene.
		characterNum = game_data.Instance.get_ist_character_no();
		if (characterNum == 1) {
			HeroPotrait.GetComponent<Image> ().sprite = Hero_Images[0];
			HeroImage.GetComponent<Image> ().sprite = Hero_Images[0];
			HeroNameText.text = "Peter";
		} else if (characterNum == 2) {
			HeroPotrait.GetComponent<Image> ().sprite = Hero_Images[1];
			HeroImage.GetComponent<Image> ().sprite = Hero_Images[1];
			HeroNameText.text = "John";
		} else if (characterNum == 3) {
			HeroPotrait.GetComponent<Image> ().sprite = Hero_Images[2];
			HeroImage.GetComponent<Image> ().sprite = Hero_Images[2];
			HeroNameText.text = "Robert";
		} else if (characterNum == 4) {
			HeroPotrait.GetComponent<Image> ().sprite = Hero_Images[3];
			HeroImage.GetComponent<Image> ().sprite = Hero_Images[3];
			HeroNameText.text = "Spidiie";
		}



	}

	void Update()
	{
		// Each waiting bar loses 1/wait of its fill per second of scaled time, so it empties in
		// wait seconds; with the 15 second magic wait at 60 fps that is about 0.0011 per frame.
		// While Time.timeScale is 0, deltaTime is 0 and the bars stop.
		if (is_Waiting) {
			life_Content.fillAmount -= 1 / waitTime_For_Paid_Life * Time.deltaTime;

		}

		if (is_Waiting_For_Magic) {
			Magic_Refresh_Content.fillAmount -= 1 / waitTime_For_Magic * Time.deltaTime;
			magic_Time_Remain.text = string.Empty + time_Remaining;

		}

		if (is_Waiting_For_Hurricane) {
			Hurricane_Refresh_Content.fillAmount -= 1 / waitTime_For_Hurricane * Time.deltaTime;

		}
		// Image.fillAmount is clamped to 0..1, so draining lands exactly on 0; the once flag makes
		// this fire a single time until get_Paid_Life clears it, then the Player object is told to
		// show the fail panel.
		if (life_Content.fillAmount == 0 && !once_new_Life) {
			once_new_Life = true;
			is_Waiting = false;
			get_A_Life.SetActive (false);
			GameObject.FindGameObjectWithTag ("Player").SendMessage ("Show_Level_Fail_Panel");
		}

		if (Magic_Refresh_Content.fillAmount == 0 && !once_Magic) {
			once_Magic = true;
			is_Waiting_For_Magic = false;

			// Alpha 0 with raycastTarget off leaves the overlay active but invisible and lets
			// clicks pass through it.
			Image img  = Magic_Refresh_Content.GetComponent<Image> ();
			Color  temp = img.color;

			temp.a = 0;
			img.color = temp;

			Magic_Refresh_Content.raycastTarget = false;


			magic_Time_Remain.text = string.Empty;


		}

		if (Hurricane_Refresh_Content.fillAmount == 0 && !once_Hurricane) {
			once_Hurricane = true;
			is_Waiting_For_Hurricane = false;

			Image img  = Hurricane_Refresh_Content.GetComponent<Image> ();
			Color  temp = img.color;

			temp.a = 0;
			img.color = temp;

			Hurricane_Refresh_Content.raycastTarget = false;






		}

		// Add_Now is raised by Calculateafter five seconds after SetNumbers; the label then counts
		// up one per frame with a coin sound each step, so 12 kills from 0 take 12 frames. If the
		// target is not above the start value nothing counts.
		if (Add_Now) {

		
			if (CurrentNum != DesiredNum && InitialNum < DesiredNum) {
			

				CurrentNum++;
				if (CurrentNum >= DesiredNum) {
					CurrentNum = DesiredNum;
				}

				game_end_enemies_killed.text = CurrentNum.ToString ("0");
		

				GameObject.FindGameObjectWithTag ("ingamemusic").SendMessage ("play_coin_sound");
			}


			coinsField.SetActive (true);

		}

		// Same count-up for the coin label, raised by CalculateCoinsafter after seven seconds.
		if (Add_Coins_Now) {
			if (CurrentCC != DesiredCC && InitialCC < DesiredCC) {
				CurrentCC++;
				if (CurrentCC >= DesiredCC) {
					CurrentCC = DesiredCC;
				}
				game_end_total_coins.text = CurrentCC.ToString ("0");

				GameObject.FindGameObjectWithTag ("ingamemusic").SendMessage ("play_coin_sound");

			}



		}
	}

	void Awake()
	{
		// Awake runs before Start, so level_no and the timers are set before other methods read
		// them; Start reads level_no again from game_data.
		level_no = game_data.Instance.get_level_no ();
		game_ended_bool = false;

		time_taken_to_com_level = 0;
		time_remain = 0;
	}

	public void restart_btn_pressed()
	{   
		level_Bar_Value = 0f;
		loading_panel.SetActive (true);

		loading_panel.SendMessage ("start_loading_loaded");
		// Time.timeScale is global and not reset by loading a scene, so it is set back to 1 in
		// case the game was paused.
		Time.timeScale = 1.0f;

	}

	public void home_btn_pressed()
	{
	
		loading_panel.SetActive (true);
		main_menu_1.dummy = true;
		loading_panel.SendMessage ("start_loading", "main_menu");


		Time.timeScale = 1.0f;

	}

	public void next_btn_pressed()
	{
        

		level_no = level_no + 1;


		// Reaching 22 returns to the main menu without storing the number; otherwise the next
		// level is stored in game_data and the main menu loads with coming_from_inner_scene set.
		if (level_no == 22) {
			loading_panel.SetActive (true);
			main_menu_1.dummy = true;
			loading_panel.SendMessage ("start_loading", "main_menu");
			return;
		}





		main_menu_1.coming_from_inner_scene = true;
		game_data.Instance.level_no = level_no;


		loading_panel.SetActive (true);
		loading_panel.SendMessage ("start_loading", "main_menu");
        
    }

	public void game_ended(bool status)
	{
		game_ended_bool = true;
		game_status = status;

		// true is a win and goes to calculate_scores; false shows the fail panel directly.
		if (status) {
			AudioVoiceOvers.SetActive (false);
			calculate_scores ();
		} else {
			InGame_Tutorials.SetActive (false);
			level_fail_panel.SetActive (true);
			AudioVoiceOvers.SetActive (false);
	
	
		}
	}

	public void calculate_scores()
	{
		if (PlayerPrefs.GetInt ("first_time") == 0) {
			PlayerPrefs.SetInt ("first_time", 1);


		}
		total_coins = PlayerPrefs.GetInt ("total_coins");
		enemies_killed = GameManager.total_enemies_killed;

		// Either branch makes each kill worth two coins: 7 kills add 14 to level_coins.
		float temp = time_remain / 10;
		int t = 0;
		if (enemies_killed >= temp) {
			t =enemies_killed * 2;
		} else {
			t = enemies_killed * 2;
		}
		level_coins = level_coins + t;

		if (game_status) {

			int local_level_no = game_data.Instance.get_level_no ();

			Debug.Log ("NEXT LEVEL UNLOCKED && LEVLE NUM IS:::" + level_no + "..TEMP LEVEL NUM IS .. :" + local_level_no);

			// Only when the played level is at or past the saved unlock level is level_coins reset
			// to two per kill and the saved level raised by one.
			if (level_no >= local_level_no) {
				level_coins = enemies_killed * 2;
				Debug.Log ("TOTAL LEVEL COINS ... :" + level_coins);
				local_level_no = local_level_no + 1;
				game_data.Instance.set_level_no (local_level_no);
			}

			total_coins = total_coins + level_coins;
			PlayerPrefs.SetInt ("total_coins", total_coins);
			//for rank

			level_rank_reward = PlayerPrefs.GetInt ("rank_value");
			// Rank points grow by level_no*2+2 per win, for example 8 for level 3; check_for_rank
			// later turns the total into a rank.
			level_rank_reward = level_rank_reward + (level_no * 2 + 2);
			PlayerPrefs.SetInt ("rank_value", level_rank_reward);

			ingame_panel.SetActive (false);

			joyPad.SetActive (false);
			handle.SetActive (false);
			pause_panel.SetActive (false);
			level_success_panel.SetActive (true);

			// Starts the delayed coin count-up; SetNumbers below does the same for kills.
			SetNumbersforCoin (level_coins);

			// Example: 125 seconds formats as 02:05.
			string timeString = string.Format ("{0:00}:{1:00}", Mathf.FloorToInt (time_remain / 60), (Mathf.FloorToInt (time_remain)) % 60);



			game_end_total_time.text = timeString;
			SetNumbers(enemies_killed);


		} else {
			InGame_Tutorials.SetActive (false);
			ingame_panel.SetActive (false);

			joyPad.SetActive (false);
			handle.SetActive (false);
			pause_panel.SetActive (false);
			level_fail_panel.SetActive (true);
			adv_panel.SetActive (true);
		}

	}

	public void show_ads()
	{
		if (ads_obj != null) {
			ads_obj.SendMessage ("start_ad");
		} 
	}


	public void check_is_heyzap_avail()
	{
		// Until the rate button has been pressed the rate panel opens on every call. After that,
		// the share panel opens only while share_us_propmt is unset and the counter is odd: from
		// 1, the first call makes 2 and skips it, the next makes 3 and shows it.
		rate_us_iterator++;
		if (PlayerPrefs.GetInt ("rate_us_pressed", 0) == 0) {
			should_show_rate_us = true;
			rate_us_panel.SetActive (true);
		} else if (PlayerPrefs.GetInt ("share_us_propmt", 0) == 0 && rate_us_iterator%2==1) {
			should_show_rate_us = false;
			rate_us_panel.SetActive (false);
			share_us_panel.SetActive (true);
		} else {
			rate_us_panel.SetActive (false);
			share_us_panel.SetActive(false);
		}


	}

	public void yes_or_no(int temp)
	{
		// 1 stores the answer and runs the prompt logic at once; 0 only stores it; other values do
		// nothing. wait_Before_Show reads this key later.
		if (temp==1) {
			want_to_rate.SetActive (false);
			PlayerPrefs.SetInt ("yes_no_rate_us", 1);
			check_is_heyzap_avail ();
		} else if (temp == 0) {
			want_to_rate.SetActive (false);
			PlayerPrefs.SetInt ("yes_no_rate_us", 0);
		}
	}

	public void game_pause()
	{
		show_ads();
		// With timeScale 0, scaled-time coroutines and the bar drains in Update stop until
		// resume_pressed sets it back to 1.
		Time.timeScale = 0;
		pause_panel.SetActive (true);
		adv_panel.SetActive (true);


	}

	public void resume_pressed()
	{
		Time.timeScale = 1;
		pause_panel.SetActive (false);
		adv_panel.SetActive (false);

	}

	public void rate_us_pressed()
	{
		PlayerPrefs.SetInt ("rate_us_pressed", 1);

		Application.OpenURL(links.rate_us_link);

		rate_us_panel.SetActive (false);
	}

	public void rate_us_clossed()
	{
		rate_us_panel.SetActive (false);
	}

	public void update_time_gui()
	{
		// After the game ends the clock freezes; otherwise the shown value is also kept as the
		// time taken.
		if (game_ended_bool) {
			return;
		}
		// Example: 75.4 gives "01:15"; the seconds are floored, so 119.6 shows as "01:59".
		float minutes = Mathf.Floor(time_remain / 60);
		float seconds = Mathf.Floor(time_remain % 60);
		string text_var = minutes.ToString("00")+":"+seconds.ToString("00");
		time_remain_text.text = text_var;
		time_taken_to_com_level = time_remain;
	}

	public void reward_video_add_coins()
	{
		// Adds the current level_coins to the saved total again, then doubles level_coins for
		// display: with 14 earned, 14 more are saved and both labels show 28.
		int temp = PlayerPrefs.GetInt ("total_coins");
		temp = temp + level_coins;
		PlayerPrefs.SetInt ("total_coins", temp);
		doubled_panel.SetActive (true);
		level_coins = level_coins + level_coins;
		double_coins_text.text = (level_coins).ToString ();
		game_end_total_coins.text = (level_coins).ToString ();
	}


	public void share_game()
	{
	}

	public void simple_share()
	{
		Share share = FindObjectOfType (typeof(Share)) as Share;
		share.share_game ();
	}

	public void share_add_coins()
	{
		// Adds 100 to the saved total and the local copy, then sets share_us_propmt so
		// check_is_heyzap_avail no longer offers the share panel.
		int temp = PlayerPrefs.GetInt ("total_coins");
		temp += 100;
		PlayerPrefs.SetInt ("total_coins", temp);
		total_coins = total_coins + 100;
		game_end_total_coins.text = (total_coins).ToString ();
		PlayerPrefs.SetInt ("share_us_propmt", 1);
	}

	public void share_close_btn()
	{
		share_us_panel.SetActive (false);
	}

	public void ok_pressed_doubled()
	{
		doubled_panel.SetActive (false);
	}

	public void ok_pressed_share_added_coins()
	{
		share_us_panel.SetActive (false);
		share_added_coins.SetActive (false);
	}

	public void fb_link()
	{
		Application.OpenURL(links.fb_link);
	}

	public void no_ads()
	{
		// Looks the ads object up again in case it was absent when Start ran.
		if (ads_obj == null) {
			ads_obj = GameObject.FindGameObjectWithTag ("ads_obj");
		}
		if (ads_obj != null) {
			ads_obj.SendMessage ("buy_remove_ads");
		}

	}

	public void open_help_panel()
	{
		Time.timeScale = 0;

		help_panel.SetActive (true);
	}

	public void resume_help()
	{
		help_panel.SetActive (false);
		Time.timeScale = 1;
	}

	public void simple_rate_us()
	{
		Application.OpenURL(links.rate_us_link);
	}

	public void make_controls_false()
	{
		controls.SetActive (false);
		joyPad.SetActive (false);
	}

	public void make_btns_off()
	{
		foreach (GameObject obj in ingame_btn) {
			obj.SetActive (false);
		}
	}

	public void make_btns_on()
	{
		foreach (GameObject obj in ingame_btn) {
			obj.SetActive (true);
		}
	}

	public void hide_joystick()
	{
		// The joystick stays active but turns fully transparent and ignores touches; show_joystick
		// reverses both.
		touch_joystick.GetComponent<Image> ().raycastTarget = false;
		Image img = touch_joystick.GetComponent<Image> ();
		Color  temp = img.color;

		temp.a = 0.0f;
		img.color = temp;

		handle_of_joystick.GetComponent<Image> ().raycastTarget = false;

		img = handle_of_joystick.GetComponent<Image> ();
		temp = img.color;

		temp.a = 0.0f;
		img.color = temp;
	}

	public void show_joystick()
	{
		touch_joystick.GetComponent<Image> ().raycastTarget = true;
		Image img = touch_joystick.GetComponent<Image> ();
		Color  temp = img.color;

		temp.a = 1f;
		img.color = temp;



		handle_of_joystick.GetComponent<Image> ().raycastTarget = true;

		img = handle_of_joystick.GetComponent<Image> ();
		temp = img.color;

		temp.a = 1f;
		img.color = temp;
	}


	public void setActiveIngamePanel()
	{
		ingame_panel.SetActive (true);
	}

	public void DeactiveIngamePanel()
	{
		ingame_panel.SetActive (false);
	}

	public void brforeLevelFail()
	{
	
	}



	public Image HeroPotrait;
	public Image BossPotrait;
	public Image HeroImage;
	public GameObject AudioVoiceOvers;

	public Sprite[] Hero_Images;
	public Sprite[] Boss_Images;

	bool Add_Coins_Now;
	public GameObject coinsJ;
	public GameObject coinsField;

	public Text HeroNameText;
	public Image level_Fill_Image;

	GameManager game_manager_script;

	private int enemies_killed = 0;
	private int level_coins = 0;
	private int characterNum;

	/// <summary>
	/// Count-up state for the kills label: Initial is the value when SetNumbers was called, Desired
	/// the target, Current the value Update advances one per frame.
	/// </summary>
	private float DesiredNum;
	private float CurrentNum;
	private float InitialNum;

	/// <summary>
	/// Same three values for the coin label.
	/// </summary>
	private float DesiredCC;
	private float CurrentCC;
	private float InitialCC;


	private bool Add_Now;

	//Paid Life
	private int Episode_Num;
	public GameObject get_A_Life;
	public Image life_Content;
	/// <summary>
	/// Seconds the paid-life offer stays open before the fail message is sent.
	/// </summary>
	private float waitTime_For_Paid_Life = 5;
	private bool is_Waiting;
	private bool once_new_Life;

	//Magic
	public Image Magic_Refresh_Content;
	public Text magic_Time_Remain;
	/// <summary>
	/// Magic cooldown in seconds; time_Remaining counts it down once per second for the label.
	/// </summary>
	private float waitTime_For_Magic = 15;
	private bool is_Waiting_For_Magic;
	private bool once_Magic;

	private float time_Remaining;

	//Hurricane
	public Image Hurricane_Refresh_Content;
	/// <summary>
	/// Seconds the hurricane overlay takes to drain.
	/// </summary>
	private float waitTime_For_Hurricane = 7;
	private bool is_Waiting_For_Hurricane;
	private bool once_Hurricane;

	private float time_Remaining_Hurricane;

	public void SetNumbers(float value)
	{
		// The counting itself happens in Update once the coroutine raises Add_Now.
		InitialNum = CurrentNum;
		DesiredNum = value;
		StartCoroutine (Calculateafter ());
	}
	public void SetNumbersforCoin(float value)
	{
		InitialCC = CurrentCC;
		DesiredCC = value;
		StartCoroutine (CalculateCoinsafter ());

	}

	IEnumerator Calculateafter()
	{
		yield return new WaitForSeconds(5);
		Add_Now = true;

	}
	IEnumerator CalculateCoinsafter()
	{
		yield return new WaitForSeconds(7);
		 coinsJ.GetComponent<Animator> ().enabled = true;
		Add_Coins_Now = true;

	}
	public void get_Paid_Life()
	{
		// Opens the offer and starts the life bar draining; clearing once_new_Life lets Update
		// send the fail message again when it empties.
		get_A_Life.SetActive (true);
		is_Waiting = true;
		once_new_Life = false;

	}

	public void Give_The_Life()
	{
		// A life costs 5000 coins: with 7200 saved, 2200 remain and the bar refills. Short of
		// that, Nec_Panel opens and the countdown pauses until Back_Of_Nec_Panel_Pressed resumes
		// it.
		int total_Coins = PlayerPrefs.GetInt ("total_coins", 0);
		int thresHold = 5000;
		if (total_Coins >= thresHold) {
			get_A_Life.SetActive (false);
			is_Waiting = false;
			GameObject.FindGameObjectWithTag ("Player").SendMessage ("Give_Paid_Life");

			total_Coins -= thresHold;
			PlayerPrefs.SetInt ("total_coins", total_Coins);
			life_Content.fillAmount =1 ;

		} else {
			Nec_Panel.SetActive (true);
			is_Waiting = false;
		}

	}

	public void Back_Of_Nec_Panel_Pressed()
	{
		Nec_Panel.SetActive (false);
		is_Waiting = true;
	}

	public void Show_Boss_Image()
	{
		Episode_Num = game_data.Instance.level_no;


		// Levels 1 to 5 map to Boss_Images[0] to [4]; any other level keeps the current sprite.
		if (Episode_Num == 1) {
			BossPotrait.GetComponent<Image> ().sprite =Boss_Images[0];
		
		} else if (Episode_Num == 2) {
			BossPotrait.GetComponent<Image> ().sprite =Boss_Images[1];

		} else if (Episode_Num == 3) {
			BossPotrait.GetComponent<Image> ().sprite =Boss_Images[2];

		} else if (Episode_Num == 4) {
			BossPotrait.GetComponent<Image> ().sprite =Boss_Images[3];

		} else if (Episode_Num == 5) {
			BossPotrait.GetComponent<Image> ().sprite =Boss_Images[4];
		}
	}

	public void Refresh_Magic()
	{
		Magic_Refresh_Content.raycastTarget = true;
		Magic_Refresh_Content.fillAmount = 1;
		// Restores the full visible overlay and starts the one-second label countdown; Update then
		// drains the overlay and hides it again when empty.
		time_Remaining = waitTime_For_Magic;
		StartCoroutine (CountTime ());
		once_Magic = false;
		is_Waiting_For_Magic = true;

		Image img  = Magic_Refresh_Content.GetComponent<Image> ();
		Color  temp = img.color;

		temp.a = 1;
		img.color = temp;


	}

	public void Refresh_Hurricane()
	{
		Hurricane_Refresh_Content.raycastTarget = true;
		Hurricane_Refresh_Content.fillAmount = 1;
		time_Remaining_Hurricane = waitTime_For_Hurricane;
		// Also tells the object tagged Time_Controller to Start_Work.
		GameObject.FindGameObjectWithTag ("Time_Controller").SendMessage ("Start_Work");
		once_Hurricane = false;
		is_Waiting_For_Hurricane = true;

		Image img  = Hurricane_Refresh_Content.GetComponent<Image> ();
		Color  temp = img.color;

		temp.a = 1;
		img.color = temp;


	}

	IEnumerator CountTime()
	{
		// The loop runs while time_Remaining is at least 0, so from 15 it ticks down to -1 over 16
		// seconds.
		while(time_Remaining >=0){
			yield return new WaitForSeconds (1);
			time_Remaining -= 1;
		}

	}

	IEnumerator CountTime_Hurricane()
	{

		Debug.Log ("INSIDE COOROUTINR...:" + time_Remaining_Hurricane);  

		// Stops as soon as the count reaches 0, so from 7 it waits seven seconds.
		while (true) {
			if (time_Remaining_Hurricane <= 0)
				break;
			Debug.Log ("INSIDE LOOP" + time_Remaining_Hurricane);
			yield return new WaitForSeconds (1);
			time_Remaining_Hurricane -= 1;
		}
	}


	//check for next rank and show ui
	IEnumerator check_for_rank()
	{
		yield return new WaitForSeconds (0.4f);
		int current_rank = PlayerPrefs.GetInt ("current_rank");
		// The next rank needs 8 * 2^(rank-1) points: 4 for rank 0, 8 for rank 1, 16 for rank 2. At
		// most one rank is gained per call.
		float next_rank_value = (4 * Mathf.Pow (2, current_rank - 1)) * 2;


		if (next_rank_value <= PlayerPrefs.GetInt ("rank_value")) {
			current_rank += 1;
			rank_number.text = current_rank.ToString ();
			PlayerPrefs.SetInt ("current_rank", current_rank);
			next_rank_value = (4 * Mathf.Pow (2, current_rank - 1)) * 2;
			rank_reward_show_panel.SetActive (true);
		}


		// Progress is measured from half the next threshold: rank 1 with 10 points moves to rank
		// 2, threshold 16, base 8, so the saved percentage is 2/8 = 0.25.
		float prev_rank_value = next_rank_value / 2;
		float difference = Mathf.Abs(PlayerPrefs.GetInt ("rank_value") - prev_rank_value);
		float percentage = difference/prev_rank_value;

		PlayerPrefs.SetFloat ("percentage", percentage);

	}

	public void rank_reward_show_back()
	{
		rank_reward_show_panel.SetActive (false);
	}

	public void success_effect_completed()
	{
		// Waits 1.5 seconds of scaled time before prompts, ads and the rank check.
		StartCoroutine (wait_Before_Show ());


	}

	IEnumerator wait_Before_Show()
	{
		yield return new WaitForSeconds (1.5f);
		// Needs level 2 and a stored answer of -1; a missing key reads as 0, which does not match.
		if (level_no== 2 && !once && PlayerPrefs.GetInt ("yes_no_rate_us")==-1) {

			want_to_rate.SetActive (true);
			check_is_heyzap_avail ();
			once = true;




		}
		// A stored yes reruns the rate and share logic after every win.
		if (PlayerPrefs.GetInt ("yes_no_rate_us") == 1) {
			check_is_heyzap_avail ();
		}
		show_ads();
		StartCoroutine (check_for_rank ());
	}



}
