/*
 * Each time the object is enabled, shows locked or unlocked art for three missions, based on the
 * levels_unlocked count in PlayerPrefs.
 */
using UnityEngine;

public class mission_sel_locking : MonoBehaviour {

    public GameObject[] mission_locked;
    public GameObject[] mission_unlocked;
    int levels_unlocked = 1;
    public static int levels_in_mission = 21;

    void OnEnable()
    {
        levels_unlocked = PlayerPrefs.GetInt("levels_unlocked");
        // Integer division gives the highest open mission: 45 / 21 = 2 opens all three, while 20
        // or a missing key gives 0.
        int last_open_mission = levels_unlocked / levels_in_mission;
        for (int i = 0; i < 3; i++)
        {
            if (i <= last_open_mission)
            {
                mission_unlocked[i].SetActive(true);
                mission_locked[i].SetActive(false);
            }
            else
            {

                mission_unlocked[i].SetActive(false);
                mission_locked[i].SetActive(true);
            }
        }
    }
}
