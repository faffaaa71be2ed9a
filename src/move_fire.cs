/*
 * Connects the player's movement, fire and skill buttons to the animator and to effect objects,
 * and draws skill cooldowns on UI images and texts. Each frame Update copies the nine cooldown
 * lengths from control_scene. It turns on the trigger object and skill buttons of the first active
 * weapon in the order guna, gun1, gun2, then advances that weapon's three cooldown displays. The
 * btn_ methods switch animator pose flags. Each skill start activates the current weapon's effect
 * object, and each skill stop hides it and restarts that slot's cooldown display, which Update
 * then counts down.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class move_fire : MonoBehaviour
{
    /// <summary>
    /// Fetched in Start, and every button method below calls it, so Start must have run first.
    /// </summary>
    Animator animator;

    //火光动态
    public GameObject fire_normal;
    /// <summary>
    /// Per-weapon skill effects, activated by the matching btn_skill start method and deactivated
    /// by its stop method.
    /// </summary>
    public GameObject guna_skill_1;
    public GameObject guna_skill_2;
    public GameObject guna_skill_3;
    public GameObject gun1_skill_1;
    public GameObject gun1_skill_2;
    public GameObject gun1_skill_3;
    public GameObject gun2_skill_1;
    public GameObject gun2_skill_2;
    public GameObject gun2_skill_3;

    //时间
    float show_time1;
    /// <summary>
    /// Rounded seconds left, written to the cooldown text.
    /// </summary>
    float show_time2;
    float show_time3;
    /// <summary>
    /// Elapsed cooldown time per skill slot. All three weapons share one counter per slot, so
    /// switching weapon mid-cooldown carries the elapsed time over to the new weapon's display.
    /// </summary>
    float currentTime1 = 0f;
    float currentTime2 = 0f;
    float currentTime3 = 0f;

    //技能冷却时间
    private float guna_skil1_coolingTimer;
    /// <summary>
    /// Cooldown lengths in seconds, copied from control_scene each frame.
    /// </summary>
    private float guna_skil2_coolingTimer;
    private float guna_skil3_coolingTimer;
    private float gun1_skil1_coolingTimer;
    private float gun1_skil2_coolingTimer;
    private float gun1_skil3_coolingTimer;
    private float gun2_skil1_coolingTimer;
    private float gun2_skil2_coolingTimer;
    private float gun2_skil3_coolingTimer;

    //技能图片
    public Image guna_skil1_coolingImage;
    public Image guna_skil2_coolingImage;
    public Image guna_skil3_coolingImage;
    public Text guna_clod_text1;
    public Text guna_clod_text2;
    public Text guna_clod_text3;
    public Image gun1_skil1_coolingImage;
    public Image gun1_skil2_coolingImage;
    public Image gun1_skil3_coolingImage;
    public Text gun1_clod_text1;
    public Text gun1_clod_text2;
    public Text gun1_clod_text3;
    public Image gun2_skil1_coolingImage;
    public Image gun2_skil2_coolingImage;
    public Image gun2_skil3_coolingImage;
    public Text gun2_clod_text1;
    public Text gun2_clod_text2;
    public Text gun2_clod_text3;

    //武器激活
    public GameObject guna_weapon;
    public GameObject gun1_weapon;
    public GameObject gun2_weapon;

    //技能支持
    public GameObject gunatrigger;
    public GameObject gun1trigger;
    public GameObject gun2trigger;

    //技能按键
    public GameObject skill_a_control;
    public GameObject skill_1_control;
    public GameObject skill_2_control;

    void Start()
    {
        animator = GetComponent<Animator>();
        animator.SetBool("idle", true);
    }

    void Update()
    {
        // The lengths are copied before the display step below, so a changed cooldown length
        // applies in the same frame.
        guna_skil1_coolingTimer = control_scene.guna_skil1_coolingTimer;
        guna_skil2_coolingTimer = control_scene.guna_skil2_coolingTimer;
        guna_skil3_coolingTimer = control_scene.guna_skil3_coolingTimer;
        gun1_skil1_coolingTimer = control_scene.gun1_skil1_coolingTimer;
        gun1_skil2_coolingTimer = control_scene.gun1_skil2_coolingTimer;
        gun1_skil3_coolingTimer = control_scene.gun1_skil3_coolingTimer;
        gun2_skil1_coolingTimer = control_scene.gun2_skil1_coolingTimer;
        gun2_skil2_coolingTimer = control_scene.gun2_skil2_coolingTimer;
        gun2_skil3_coolingTimer = control_scene.gun2_skil3_coolingTimer;
        //动画模型激活武器关闭枪口庶近
        if (guna_weapon.activeSelf)
        {
            // If more than one weapon model is active, the first in the order guna, gun1, gun2
            // wins; if none is active, triggers and buttons keep their previous state.
            gun1trigger.SetActive(false);
            gun2trigger.SetActive(false);
            skill_1_control.SetActive(false);
            skill_2_control.SetActive(false);
            gunatrigger.SetActive(true);
            skill_a_control.SetActive(true);
        }
        else if (gun1_weapon.activeSelf)
        {
            gunatrigger.SetActive(false);
            gun2trigger.SetActive(false);
            skill_a_control.SetActive(false);
            skill_2_control.SetActive(false);
            gun1trigger.SetActive(true);
            skill_1_control.SetActive(true);
        }
       else if (gun2_weapon.activeSelf)
        {
            gunatrigger.SetActive(false);
            gun1trigger.SetActive(false);
            skill_a_control.SetActive(false);
            skill_1_control.SetActive(false);
            gun2trigger.SetActive(true);
            skill_2_control.SetActive(true);
        }
        //动画模型激活武器开启
        if (gunatrigger.activeSelf == true)
        {
            // Only the current weapon's three displays advance, so another weapon's overlay stays
            // frozen until that weapon is current again, though the slot counter itself is shared.
            skill_1_cold(guna_skil1_coolingTimer, guna_clod_text1, guna_skil1_coolingImage);
            skill_2_cold(guna_skil2_coolingTimer, guna_clod_text2, guna_skil2_coolingImage);
            skill_3_cold(guna_skil3_coolingTimer, guna_clod_text3, guna_skil3_coolingImage);
        }
        else if (gun1trigger.activeSelf == true)
        {
            skill_1_cold(gun1_skil1_coolingTimer, gun1_clod_text1, gun1_skil1_coolingImage);
            skill_2_cold(gun1_skil2_coolingTimer, gun1_clod_text2, gun1_skil2_coolingImage);
            skill_3_cold(gun1_skil3_coolingTimer, gun1_clod_text3, gun1_skil3_coolingImage);
        }
        else if (gun2trigger.activeSelf == true)
        {
            skill_1_cold(gun2_skil1_coolingTimer, gun2_clod_text1, gun2_skil1_coolingImage);
            skill_2_cold(gun2_skil2_coolingTimer, gun2_clod_text2, gun2_skil2_coolingImage);
            skill_3_cold(gun2_skil3_coolingTimer, gun2_clod_text3, gun2_skil3_coolingImage);
        }
    }

    //技能发动
    public void skill_a_cold(float skill_coolingTimer, Text clod_text, Image skill_coolingImage)
    {
        // Same logic as skill_1_cold and shares currentTime1, so calling both in one frame
        // advances the slot-1 counter twice.
        if (currentTime1 < skill_coolingTimer)
        {
            show_time1 = Mathf.Round(Mathf.Abs(skill_coolingTimer - currentTime1));
            clod_text.text = System.Convert.ToString(show_time1);
            currentTime1 += Time.deltaTime;
            skill_coolingImage.fillAmount = 1.0f - currentTime1 / skill_coolingTimer;
            if (skill_coolingImage.fillAmount <= 0)
            {
                skill_coolingImage.enabled = false;
                clod_text.enabled = false;
            }
        }
        else
        {
            skill_coolingImage.enabled = false;
            clod_text.enabled = false;
        }
    }
    public void skill_1_cold(float skill_coolingTimer, Text clod_text, Image skill_coolingImage)
    {
        // Once the counter reaches the cooldown, also while another weapon was shown, the image
        // and text are hidden.
        if (currentTime1 < skill_coolingTimer)
        {
            // Shows the rounded seconds left, then adds the frame time and sets fillAmount to 1
            // minus elapsed over length. Example: length 5 and currentTime1 1.3 show round(3.7) =
            // 4, then with a 0.02 s frame fillAmount becomes 1 - 1.32 / 5 = 0.736. A length of 0
            // or less goes straight to the else branch, because the counter starts at 0.
            show_time1 = Mathf.Round(Mathf.Abs(skill_coolingTimer - currentTime1));
            clod_text.text = System.Convert.ToString(show_time1);
            currentTime1 += Time.deltaTime;
            skill_coolingImage.fillAmount = 1.0f - currentTime1 / skill_coolingTimer;
            // Hiding here, rather than waiting for the next call's else branch, clears the overlay
            // in the same frame the fill empties.
            if (skill_coolingImage.fillAmount <= 0)
            {
                skill_coolingImage.enabled = false;
                clod_text.enabled = false;
            }
        }
        else
        {
            skill_coolingImage.enabled = false;
            clod_text.enabled = false;
        }
    }
    public void skill_2_cold(float skill_coolingTimer, Text clod_text, Image skill_coolingImage)
    {
        // Same steps as skill_1_cold, on slot 2's counter currentTime2, which btn_skill2_fire_stop
        // resets.
        if (currentTime2 < skill_coolingTimer)
        {
            show_time2 = Mathf.Round(Mathf.Abs(skill_coolingTimer - currentTime2));
            clod_text.text = System.Convert.ToString(show_time2);
            currentTime2 += Time.deltaTime;
            skill_coolingImage.fillAmount = 1.0f - currentTime2 / skill_coolingTimer;
            if (skill_coolingImage.fillAmount <= 0)
            {
                skill_coolingImage.enabled = false;
                clod_text.enabled = false;
            }
        }
        else
        {
            skill_coolingImage.enabled = false;
            clod_text.enabled = false;
        }
    }
    public void skill_3_cold(float skill_coolingTimer, Text clod_text, Image skill_coolingImage)
    {
        // Same steps on currentTime3, which btn_skill3_fire_stop resets.
        if (currentTime3 < skill_coolingTimer)
        {
            show_time3 = Mathf.Round(Mathf.Abs(skill_coolingTimer - currentTime3));
            clod_text.text = System.Convert.ToString(show_time3);
            currentTime3 += Time.deltaTime;
            skill_coolingImage.fillAmount = 1.0f - currentTime3 / skill_coolingTimer;
            if (skill_coolingImage.fillAmount <= 0)
            {
                skill_coolingImage.enabled = false;
                clod_text.enabled = false;
            }
        }
        else
        {
            skill_coolingImage.enabled = false;
            clod_text.enabled = false;
        }
    }

    #region 动作
    public void btn_move_start()
    {
        // Each pose method sets all four flags, clearing the previous pose; after any call in this
        // region exactly one of idle, run and fire_idle is true.
        animator.SetBool("idle", false);
        animator.SetBool("run", true);
        animator.SetBool("fire_idle", false);
        animator.SetBool("fire_walking", false); 
    }
    public void btn_move_stop()
    {
        animator.SetBool("idle", true);
        animator.SetBool("run", false);
        animator.SetBool("fire_idle", false);
        animator.SetBool("fire_walking", false);
    }
    public void btn_fire_start()
    {
        // fire_normal stays active from this call until btn_fire_stop.
        fire_normal.SetActive(true);
        animator.SetBool("idle", false);
        animator.SetBool("run", false);
        animator.SetBool("fire_idle", true);
        animator.SetBool("fire_walking", false);
    }
    public void btn_fire_stop()
    {
        // Hides the normal-fire effect and returns the pose to idle.
        fire_normal.SetActive(false);
        animator.SetBool("idle", true);
        animator.SetBool("run", false);
        animator.SetBool("fire_idle", false);
        animator.SetBool("fire_walking", false);
    }
    public void btn_skill1_fire_start()
    {
        // Picks the effect of the weapon whose trigger Update switched on; with no trigger active,
        // only the pose changes.
        if (gun1trigger.activeSelf == true)
        {
            gun1_skill_1.SetActive(true);
        }
        else if (gun2trigger.activeSelf == true)
        {
            gun2_skill_1.SetActive(true);
        }
        else if (gunatrigger.activeSelf == true)
        {
            guna_skill_1.SetActive(true);
        }
        animator.SetBool("idle", false);
        animator.SetBool("run", false);
        animator.SetBool("fire_idle", true);
        animator.SetBool("fire_walking", false);
    }
    public void btn_skill1_fire_stop()
    {
        if (gun1trigger.activeSelf == true)
        {
            // Restarts slot 1's display for the current weapon: the overlay is full and visible
            // and the counter is 0, so the next Update's skill_1_cold counts it down. The cooldown
            // begins when the skill stops, not when it starts.
            gun1_skil1_coolingImage.enabled = true;
            currentTime1 = 0f;
            gun1_skil1_coolingImage.fillAmount = 1.0f;
            gun1_clod_text1.enabled = true;
        }
        else if (gun2trigger.activeSelf == true)
        {
            gun2_skil1_coolingImage.enabled = true;
            currentTime1 = 0f;
            gun2_skil1_coolingImage.fillAmount = 1.0f;
            gun2_clod_text1.enabled = true;
        }
        else if (gunatrigger.activeSelf == true)
        {
            guna_skil1_coolingImage.enabled = true;
            currentTime1 = 0f;
            guna_skil1_coolingImage.fillAmount = 1.0f;
            guna_clod_text1.enabled = true;
        }
        // The effect is hidden after the cooldown reset; both chains test the same triggers, so
        // they pick the same weapon.
        if (gun1trigger.activeSelf == true)
        {
            gun1_skill_1.SetActive(false);
        }
        else if (gun2trigger.activeSelf == true)
        {
            gun2_skill_1.SetActive(false);
        }
        else if (gunatrigger.activeSelf == true)
        {
            guna_skill_1.SetActive(false);
        }
        animator.SetBool("idle", true);
        animator.SetBool("run", false);
        animator.SetBool("fire_idle", false);
        animator.SetBool("fire_walking", false);
    }
    public void btn_skill2_fire_start()
    {
        // Same selection as btn_skill1_fire_start, for the second skill's effect.
        if (gun1trigger.activeSelf == true)
        {
            gun1_skill_2.SetActive(true);
        }
        else if (gun2trigger.activeSelf == true)
        {
            gun2_skill_2.SetActive(true);
        }
        else if (gunatrigger.activeSelf == true)
        {
            guna_skill_2.SetActive(true);
        }
        animator.SetBool("idle", false);
        animator.SetBool("run", false);
        animator.SetBool("fire_idle", true);
        animator.SetBool("fire_walking", false);
    }
    public void btn_skill2_fire_stop()
    {
        if (gun1trigger.activeSelf == true)
        {
            // Restarts slot 2 with fill 1 and counter 0. Example: with a 4 s length, the overlay
            // falls to 0.5 after 2 s and is hidden after 4 s.
            gun1_skil2_coolingImage.enabled = true;
            currentTime2 = 0f;
            gun1_skil2_coolingImage.fillAmount = 1.0f;
            gun1_clod_text2.enabled = true;
        }
        else if (gun2trigger.activeSelf == true)
        {
            gun2_skil2_coolingImage.enabled = true;
            currentTime2 = 0f;
            gun2_skil2_coolingImage.fillAmount = 1.0f;
            gun2_clod_text2.enabled = true;
        }
        else if (gunatrigger.activeSelf == true)
        {
            guna_skil2_coolingImage.enabled = true;
            currentTime2 = 0f;
            guna_skil2_coolingImage.fillAmount = 1.0f;
            guna_clod_text2.enabled = true;
        }
        if (gun1trigger.activeSelf == true)
        {
            gun1_skill_2.SetActive(false);
        }
        else if (gun2trigger.activeSelf == true)
        {
            gun2_skill_2.SetActive(false);
        }
        else if (gunatrigger.activeSelf == true)
        {
            guna_skill_2.SetActive(false);
        }
        animator.SetBool("idle", true);
        animator.SetBool("run", false);
        animator.SetBool("fire_idle", false);
        animator.SetBool("fire_walking", false);
    }
    public void btn_skill3_fire_start()
    {
        // Same selection, for the third skill's effect.
        if (gun1trigger.activeSelf == true)
        {
            gun1_skill_3.SetActive(true);
        }
        else if (gun2trigger.activeSelf == true)
        {
            gun2_skill_3.SetActive(true);
        }
        else if (gunatrigger.activeSelf == true)
        {
            guna_skill_3.SetActive(true);
        }
        animator.SetBool("idle", false);
        animator.SetBool("run", false);
        animator.SetBool("fire_idle", true);
        animator.SetBool("fire_walking", false);

    }
    public void btn_skill3_fire_stop()
    {
        if (gun1trigger.activeSelf == true)
        {
            // Restarts slot 3 the same way; the pose returns to idle after the effect is hidden.
            gun1_skil3_coolingImage.enabled = true;
            currentTime3 = 0f;
            gun1_skil3_coolingImage.fillAmount = 1.0f;
            gun1_clod_text3.enabled = true;
        }
        else if (gun2trigger.activeSelf == true)
        {
            gun2_skil3_coolingImage.enabled = true;
            currentTime3 = 0f;
            gun2_skil3_coolingImage.fillAmount = 1.0f;
            gun2_clod_text3.enabled = true;
        }
        else if (gunatrigger.activeSelf == true)
        {
            guna_skil3_coolingImage.enabled = true;
            currentTime3 = 0f;
            guna_skil3_coolingImage.fillAmount = 1.0f;
            guna_clod_text3.enabled = true;
        }
        if (gun1trigger.activeSelf == true)
        {
            gun1_skill_3.SetActive(false);
        }
        else if (gun2trigger.activeSelf == true)
        {
            gun2_skill_3.SetActive(false);
        }
        else if (gunatrigger.activeSelf == true)
        {
            guna_skill_3.SetActive(false);
        }
        animator.SetBool("idle", true);
        animator.SetBool("run", false);
        animator.SetBool("fire_idle", false);
        animator.SetBool("fire_walking", false);
    }
    public void btu_stay()
    {
        // Returns to idle with the same flag values as btn_move_stop, without touching any effect
        // object.
        animator.SetBool("idle", true);
        animator.SetBool("run", false);
        animator.SetBool("fire_idle", false);
        animator.SetBool("fire_walking", false);
    }

    #endregion
}
