/*
 * Shows one PlayerPrefs counter in a Text label, chosen by type: coins, air strikes, medic packs
 * or stars. show runs from Awake, OnEnable and Start. It is public, so nec_selection.show_val can
 * refresh every instance after a value changes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class show_values : MonoBehaviour {

    public enum value_type { coins, stars, medic, airstrike}
    public value_type type;
    int coins_count;
    int medic;
    int airstrike;
    public Text text;
    int total_str;
	// Use this for initialization
    void Awake()
    {
        // Awake caches the counters, but show rereads the value it needs on every call.
        coins_count = PlayerPrefs.GetInt("total_coins");
        airstrike = PlayerPrefs.GetInt("air_strike_count");
        medic = PlayerPrefs.GetInt("medic_pack_count");
        show();
    }
	void Start ()
    {
        show();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnEnable()
    {
        show();
    }

    public void show()
    {
        // A missing key reads as 0, so the label then shows 0.
        if(type == value_type.coins)
        {
            coins_count = PlayerPrefs.GetInt("total_coins");
            text.text = coins_count.ToString();
        }
        else if(type == value_type.airstrike)
        {
            airstrike = PlayerPrefs.GetInt("air_strike_count");
            text.text = airstrike.ToString();

        }
        else if (type == value_type.medic)
        {
            medic = PlayerPrefs.GetInt("medic_pack_count");
            text.text = medic.ToString();

        }
        else if (type == value_type.stars)
        {
         cal_stars();
            text.text = total_str.ToString();

        }
        else
        {
            Debug.Log("select your type");
        }
    }

    public void cal_stars()
    {

    }

}
