/*
 * Runs a one-time in-game tutorial, tracking progress in the saved PlayerPrefs integer
 * "InGame_Tut_Done". Start deactivates the object if that value is 6, otherwise resets it to 0 and
 * hides the Punch, Combo and Magic objects; each show/hide method then writes the next step value,
 * and End_Tutorial writes 6.
 */
using UnityEngine;

public class InGameTutorials : MonoBehaviour
{

    /// <summary>
    /// Static, so shared by all instances; set by Start and End_Tutorial.
    /// </summary>
    public static bool is_InGame_tut_running = false;
    public GameObject Punch, Combo, Magic;
    public GameObject PunchScreen, ComboScreen, MagicScreen;

    // Use this for initialization
    void Start()
    {
        if(!PlayerPrefs.HasKey("InGame_Tut_Done"))
        {
            PlayerPrefs.SetInt("InGame_Tut_Done", 0);
        }

        // Only 6 counts as finished; a saved partial step of 1 to 5 lands in the else branch and
        // restarts at 0.
        if(PlayerPrefs.GetInt("InGame_Tut_Done") == 6)
        {
            Debug.Log("Tut_Done");
            is_InGame_tut_running = false;
            gameObject.SetActive(false);

        }
        else
        {

            PlayerPrefs.SetInt("InGame_Tut_Done", 0);
            is_InGame_tut_running = true;
            Punch.SetActive(false);
            Combo.SetActive(false);
            Magic.SetActive(false);
        }
    }

    public void ShowPunchScreen()
    {
        PlayerPrefs.SetInt("InGame_Tut_Done", 1);
        PunchScreen.SetActive(true);
        Punch.SetActive(true);
    }

    public void HidePunchScreen()
    {
        PlayerPrefs.SetInt("InGame_Tut_Done", 2);
        PunchScreen.SetActive(false);
    }

    public void ShowComboScreen()
    {
        PlayerPrefs.SetInt("InGame_Tut_Done", 3);
        ComboScreen.SetActive(true);
        Combo.SetActive(true);
    }

    public void HideComboScreen()
    {
        PlayerPrefs.SetInt("InGame_Tut_Done", 4);
        ComboScreen.SetActive(false);
    }

    public void ShowMagicScreen()
    {
        PlayerPrefs.SetInt("InGame_Tut_Done", 5);
        MagicScreen.SetActive(true);
        Magic.SetActive(true);
    }

    public void HideMagicScreen()
    {
        // Unlike the other steps, writes no progress value.
        MagicScreen.SetActive(false);
    }

    public void End_Tutorial()
    {
        MagicScreen.SetActive(false);
        is_InGame_tut_running = false;
        PlayerPrefs.SetInt("InGame_Tut_Done", 6);
        Destroy(gameObject);
    }

    private void OnDisable()
    {
    }
}
