/*
 * Sets the scene's fog, skybox and ambient light once at start, based on
 * game_data.Instance.level_no.
 */
using UnityEngine;

public class env_start_meta : MonoBehaviour
{
    public Material[] skyboxes;
    public Color[] ambient_color;
    public bool is_fog;
    int Episode_Num;

    float fog_intial_value = 0.002f;
    float fog_final_value = 0.003f;
    

    // Start is called before the first frame update
    void Start()
    {
        Episode_Num = game_data.Instance.level_no;

        // Levels 1 to 10 use element 1 of both arrays and higher levels use element 2, so each
        // array needs at least three entries.
        if (game_data.Instance.level_no >= 1 && game_data.Instance.level_no <= 10)
        {
            RenderSettings.fogDensity = 0.005f;
            Color c = new Color(1.0f, 0.7803922f, 0.7803922f);
            RenderSettings.fogColor = c;
            RenderSettings.skybox = skyboxes[1];
            RenderSettings.ambientLight = ambient_color[1];
        }
        else if(game_data.Instance.level_no > 10)
        {
            RenderSettings.fogDensity = 0.008f;
            Color c = new Color(0.1764706f, 0.2431373f, 0.1647059f);
            RenderSettings.fogColor = c;
            RenderSettings.skybox = skyboxes[2];
            RenderSettings.ambientLight = ambient_color[2];
        }
        else
        {
            // For a level of 0 or below, such as 0, only the fog density changes, and the skybox
            // and ambient light keep their current values.
            RenderSettings.fogDensity = 0.006f;
        }
    }
}
