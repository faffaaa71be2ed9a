/*
 * Offers an ad that lifts a limit. Opening the ad panel pauses the game and closing it resumes
 * play. Showing the ad sets control_scene.master_max to 999.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using ProgressBar;

public class ad_zom_lim : MonoBehaviour
{
    public GameObject ad_zom_table;
    public GameObject zom_btn;

    void Start()
    {
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
    }
    void Update()
    {
        if (Advertisement.IsReady())
        {
            Debug.Log("OK");
            zom_btn.SetActive(true);
        }
        else
        {
            Debug.Log("Wait");
            zom_btn.SetActive(false);
        }
    }

    public void ad_zom_table_open()
    {
        // A timeScale of zero stops time-scaled motion until ad_zom_table_close sets it back to 1.
        Time.timeScale = 0;
        ad_zom_table.SetActive(true);
    }
    public void ad_zom_table_close()
    {
        Time.timeScale = 1;
        ad_zom_table.SetActive(false);
    }
    public void ad_zom_open()
    {
        if (!Advertisement.isShowing)
        {
            if (Advertisement.IsReady())
            {
                Advertisement.Show();
                control_scene.master_max = 999;
            }
        }
    }
}
