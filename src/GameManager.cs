/*
 * Tracks the end of a game in static fields that Awake and Start reset. Each frame Update checks
 * waves_completed, which is set elsewhere; when it is true, Update disables controls, tells the
 * Player-tagged object game_end, and reports a win three seconds later. The win and loss paths
 * both send game_ended up the hierarchy with the outcome flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    public static int total_enemies_killed;
    public static bool waves_completed;

    public static bool is_game_ended = false;
    /// <summary>
    /// True for a win and false for a loss; call_game_end passes it as the argument of game_ended.
    /// </summary>
    bool is_game_status;

    // Start is called before the first frame update
    void Start()
    {
        is_game_ended = false;
        total_enemies_killed = 0;
        waves_completed = false;
    }

    /// <summary>
    /// Static fields keep their values across scene loads, so they are cleared here as well as in
    /// Start.
    /// </summary>
    void Awake()
    {
        is_game_ended = false;
        total_enemies_killed = 0;
        waves_completed = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (waves_completed)
        {
            gameObject.SendMessageUpwards("make_controls_false");
            GameObject.FindGameObjectWithTag("Player").SendMessage("game_end");
            StartCoroutine(wait_for_animation());
            // Clearing the flag at once stops Update from starting the sequence again on each
            // frame while the coroutine waits.
            waves_completed = false;
        }
    }

    public void game_win_called()
    {
        is_game_status = true;
        call_game_end();
    }

    public void game_lost_called()
    {
        is_game_status = false;
        call_game_end();
    }

    public void call_game_end()
    {
        is_game_ended = true;
        gameObject.SendMessageUpwards("game_ended", is_game_status);
    }

    private IEnumerator wait_for_animation()
    {
        yield return new WaitForSeconds(3f);
        game_win_called();
    }
}
