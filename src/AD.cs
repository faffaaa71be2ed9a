/*
 * Drives the Unity Ads button and the ad rewards. Each frame the ad button shows only while an ad
 * is ready. Each show method plays an ad and grants its reward at once: it sets the double-money
 * flag in Scene_control, adds 3000 saved coins, or pays the current round's money again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using ProgressBar;

public class AD : MonoBehaviour
{
    public GameObject ad_btn;
    void Start()
    {
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
    }
    void Update()
    {
        if (Advertisement.IsReady())
        {
                ad_btn.SetActive(true);
        }
        else
        {
            Debug.Log("Wait");
                ad_btn.SetActive(false);
        }
    }

    public void showAd()
    {
        if (!Advertisement.isShowing)
        {
            if (Advertisement.IsReady())
            {
                Advertisement.Show();
                // The reward is granted right after Show is called, without waiting for the ad to
                // finish.
                Scene_control.double_money = true;
            }
        }

    }
    public void showAd_weapon()
    {
        if (!Advertisement.isShowing)
        {
            if (Advertisement.IsReady())
            {
                Advertisement.Show();
                Scene_control.CoinNumber += 3000;
                // The coins are saved in encrypted form under the key Scene_control reloads every
                // frame, so the new total appears there.
                ES2.Save(Scene_control.CoinNumber.GetEncrypted(), "savefile.sv?tag=money");
                
            }
        }
    }

    public void double_money_again()
    {
        // Pays the round once, and only when an ad is shown
        if (!Advertisement.isShowing && Advertisement.IsReady() && control_scene.now_see_vidoe_money == 0)
        {
                Advertisement.Show();
                control_scene.now_see_vidoe_money = control_scene.now_money;
                Scene_control.CoinNumber += control_scene.now_money;
                ES2.Save(Scene_control.CoinNumber.GetEncrypted(), "savefile.sv?tag=money");
        }
    }
}
