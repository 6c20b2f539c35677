/*
 * Shows one panel from games_panels at a time and moves to the next on Start and on each enable;
 * counter is static, so the rotation continues across instances.
 */
using UnityEngine;

public class more_games : MonoBehaviour {

    public GameObject[] games_panels;
    static int counter = 0;
    // Use this for initialization
    void Start ()
    {
        // Wraps back to the first panel after the last one.
        if (counter >= (games_panels.Length))
        {
            counter = 0;
        }
        disbable_all_games_panels();
        games_panels[counter].SetActive(true);
        counter++;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnEnable()
    {
        if (counter >= (games_panels.Length))
        {
            counter = 0;
        }
        disbable_all_games_panels();
        games_panels[counter].SetActive(true);
        counter++;

    }
    public void disbable_all_games_panels()
    {
        for (int i = 0; i < games_panels.Length; i++)
        {
            games_panels[i].SetActive(false);
        }
    }
}
