/*
 * Runs one play session: it keeps tuning values and per-run counters in static fields that other
 * scripts read and write, shows them on UI text every frame, and handles pause, resume, restart
 * and return to the menu. Start resets the counters, shows the equipped weapon, and derives skill
 * damage and cooldowns from the levels held in weapon_control. When the shared hum_blood drops to
 * zero or below, Update runs a game-over step once: it freezes time, credits the run's money to
 * Scene_control.CoinNumber (doubled when Scene_control.double_money is set) and saves the
 * encrypted total.
 */
using System;
using System.CodeDom;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using CodeStage.AntiCheat.ObscuredTypes;

public class control_scene : MonoBehaviour
{
    public Text money_text;

    //動態武器換裝
    public GameObject guna;
    public GameObject gun1;
    public GameObject gun2;

    //玩家攻擊力
    public static ObscuredInt ad_skill_cold = 40;
    /// <summary>
    /// Base damage per skill; attack_control multiplies each by a level factor to fill the matching
    /// *_attack field below.
    /// </summary>
    public static ObscuredInt guna_skill1_base = 10, guna_skill2_base = 15, guna_skill3_base = 20;
    public static ObscuredInt guna_skill1_attack, guna_skill2_attack, guna_skill3_attack;
    public static ObscuredInt gun1_skill1_base = 10, gun1_skill2_base = 15, gun1_skill3_base = 20;
    public static ObscuredInt gun1_skill1_attack, gun1_skill2_attack, gun1_skill3_attack;
    public static ObscuredInt gun2_skill1_base = 10, gun2_skill2_base = 15, gun2_skill3_base = 20;
    public static ObscuredInt gun2_skill1_attack, gun2_skill3_attack, gun2_skill2_attack;
    public static ObscuredInt kill_money_deer = 20, kill_money_zom = 10;
    public static ObscuredInt normal_hurt = 1;
    public static ObscuredInt deer_blood = 150, zom_girl_blood = 100;

    //技能冷卻時間
    public static float guna_skil1_coolingTimer_base = 6, guna_skil2_coolingTimer_base = 8, guna_skil3_coolingTimer_base = 10;
    /// <summary>
    /// Filled by cold_time from the *_base values above, minus five per skill level.
    /// </summary>
    public static float guna_skil1_coolingTimer, guna_skil2_coolingTimer, guna_skil3_coolingTimer;
    public static float gun1_skil1_coolingTimer_base = 6, gun1_skil2_coolingTimer_base = 8, gun1_skil3_coolingTimer_base = 10;
    public static float gun1_skil1_coolingTimer, gun1_skil2_coolingTimer, gun1_skil3_coolingTimer;
    public static float gun2_skil1_coolingTimer_base = 6, gun2_skil2_coolingTimer_base = 8, gun2_skil3_coolingTimer_base = 10;
    public static float gun2_skil1_coolingTimer, gun2_skil2_coolingTimer, gun2_skil3_coolingTimer;
    
    //當前怪物、殺死人數、玩家血量
    public static ObscuredInt master_max = 30, master_numer = 0, kille_number = 0, hum_blood = 100, now_money = 0, now_see_vidoe_money = 0;
    
    //怪物數量文字
    public Text master_number_text, master_number_max;
    
    //彈出框
    public GameObject pause_state_table, game_over_table;
    
    //遊戲結束殺死人數與金錢數量文字
    public Text kill_text, money_now, make_money,double_text_money,total_money;
    
    //廣告彈出框
    public GameObject ad_table;
    public Text now_see_vidoe_money_text;

    public bool save_tf;

    // Start is called before the first frame update
    void Start()
    {
        // The static value shown here is still the one left from the previous run, because it is
        // only zeroed on the next line but one.
        now_see_vidoe_money_text.text = Convert.ToString(now_see_vidoe_money);
        // Re-arms the one-time game-over step in Update.
        save_tf = true;
        now_see_vidoe_money = 0;
        // These counters are static, so they survive a scene load and must be zeroed here for each
        // new run.
        now_money = 0;
        kille_number = 0;
        // Undoes the timeScale of 0 left by pausing or by game over.
        Time.timeScale = 1;
        pause_state_table.SetActive(false);
        game_over_table.SetActive(false);
        master_numer = 0;
        master_number_max.text = Convert.ToString(master_max);
        deer_blood = 150;
        zom_girl_blood = 50;
        // Weapon visibility, damage and cooldowns are rebuilt from weapon_control at the start of
        // every run.
        gun_control();
        attack_control();
        cold_time();
    }

    // Update is called once per frame
    void Update()
    {
        master_number_max.text = Convert.ToString(master_max);
        kill_text.text = Convert.ToString(kille_number);
        money_text.text = Convert.ToString(now_money);
        master_number_text.text = Convert.ToString(master_numer);

        // With master_max at 30, the count turns red once master_numer exceeds 20, that is from 21
        // monsters on.
        if(master_max - 10 < master_numer)
        {
            master_number_text.color = Color.red;
        }

        // save_tf makes this block run only once per run; without it, every frame would credit the
        // money again.
        if(hum_blood <= 0 && save_tf == true)
        {
            now_see_vidoe_money_text.text = Convert.ToString(now_see_vidoe_money);
            save_tf = false;
            // Health can overshoot below zero from the last hit; it is set to 0 here.
            hum_blood = 0;
            money_now.text = Convert.ToString(Scene_control.CoinNumber);
            make_money.text = Convert.ToString(now_money);
            game_over_table.SetActive(true);
            // Stops time-based gameplay while the game-over panel is shown.
            Time.timeScale = 0;
            if (Scene_control.double_money)
            {
                double_text_money.text = Convert.ToString(now_money);
                // Example: CoinNumber 100 and now_money 30 show a total of 160, with the extra 30
                // shown in double_text_money.
                total_money.text = Convert.ToString(Scene_control.CoinNumber + now_money * 2);

                Scene_control.CoinNumber += now_money * 2;

                // Stores the encrypted form of the obscured coin count rather than the plain
                // number, under the money tag.
                ES2.Save(Scene_control.CoinNumber.GetEncrypted(), "savefile.sv?tag=money");
            }
            else if (Scene_control.double_money == false)
            {
                double_text_money.text = Convert.ToString(0);
                total_money.text = Convert.ToString(Scene_control.CoinNumber + now_money);

                Scene_control.CoinNumber += now_money;

                ES2.Save(Scene_control.CoinNumber.GetEncrypted(), "savefile.sv?tag=money");
            }
        }

    }

    public void ad_table_open()
    {
        ad_table.SetActive(true);
    }

    public void ad_table_close()
    {
        ad_table.SetActive(false);
    }

    //冷卻系統
    public void cold_time()
    {
        // Each skill level takes 5 off the base; a guna_sk1_level of 1 gives 6 - 5 = 1. Nothing
        // here bounds the result.
        guna_skil1_coolingTimer = guna_skil1_coolingTimer_base - (weapon_control.guna_sk1_level * 5);
        guna_skil2_coolingTimer = guna_skil2_coolingTimer_base - (weapon_control.guna_sk2_level * 5);
        guna_skil3_coolingTimer = guna_skil3_coolingTimer_base - (weapon_control.guna_sk3_level * 5);

        gun1_skil1_coolingTimer = gun1_skil1_coolingTimer_base - (weapon_control.gun1_sk1_level * 5);
        gun1_skil2_coolingTimer = gun1_skil2_coolingTimer_base - (weapon_control.gun1_sk2_level * 5);
        gun1_skil3_coolingTimer = gun1_skil3_coolingTimer_base - (weapon_control.gun1_sk3_level * 5);

        gun2_skil1_coolingTimer = gun2_skil1_coolingTimer_base - (weapon_control.gun2_sk1_level * 5);
        gun2_skil2_coolingTimer = gun2_skil2_coolingTimer_base - (weapon_control.gun2_sk2_level * 5);
        gun2_skil3_coolingTimer = gun2_skil3_coolingTimer_base - (weapon_control.gun2_sk3_level * 5);
    }

    //技能攻擊力
    public void attack_control()
    {
        // The level is scaled by ten, floored, converted to a 16-bit integer and multiplied by the
        // base: a level of 2 gives Floor(20) = 20, times 10 = 200. Convert.ToInt16 throws
        // OverflowException if the scaled level falls outside the short range.
        guna_skill1_attack = Convert.ToInt16(Math.Floor(weapon_control.guna_sk1_level * 10)) * guna_skill1_base;
        guna_skill2_attack = Convert.ToInt16(Math.Floor(weapon_control.guna_sk2_level * 10)) * guna_skill2_base;
        guna_skill3_attack = Convert.ToInt16(Math.Floor(weapon_control.guna_sk3_level * 10)) * guna_skill3_base;

        gun1_skill1_attack = Convert.ToInt16(Math.Floor(weapon_control.gun1_sk1_level * 10)) * gun1_skill1_base;
        gun1_skill2_attack = Convert.ToInt16(Math.Floor(weapon_control.gun1_sk2_level * 10)) * gun1_skill2_base;
        gun1_skill3_attack = Convert.ToInt16(Math.Floor(weapon_control.gun1_sk3_level * 10)) * gun1_skill3_base;

        gun2_skill1_attack = Convert.ToInt16(Math.Floor(weapon_control.gun2_sk1_level * 10)) * gun2_skill1_base;
        gun2_skill2_attack = Convert.ToInt16(Math.Floor(weapon_control.gun2_sk2_level * 10)) * gun2_skill2_base;
        gun2_skill3_attack = Convert.ToInt16(Math.Floor(weapon_control.gun2_sk3_level * 10)) * gun2_skill3_base;
    }

    //武器管理
    public void gun_control()
    {
        // Only the first set flag in the order guna, gun1, gun2 counts; if none is set, the three
        // objects keep their current active state.
        if(weapon_control.guna_equ == true)
        {
            guna.SetActive(true);
            gun1.SetActive(false);
            gun2.SetActive(false);
        }
        else if(weapon_control.gun1_equ == true)
        {
            guna.SetActive(false);
            gun1.SetActive(true);
            gun2.SetActive(false);
        }
        else if (weapon_control.gun2_equ == true)
        {
            guna.SetActive(false);
            gun1.SetActive(false);
            gun2.SetActive(true);
        }

    }

    public void back_scene()
    {
        // LoadScene completes on a later frame, so the panel call below still runs on this scene's
        // object; timeScale is left unchanged here.
        SceneManager.LoadScene(0);
        pause_state_table.SetActive(false);
    }
    public void stop_game()
    {
        // Pauses by stopping time; continue_game and repeat_game set it back to 1.
        Time.timeScale = 0;
        pause_state_table.SetActive(true);
    }
    public void repeat_game()
    {
        Time.timeScale = 1;
        // Time is restored before loading build index 1.
        SceneManager.LoadScene(1);
        pause_state_table.SetActive(false);
    }

    public void continue_game()
    {
        Time.timeScale = 1;
        pause_state_table.SetActive(false);
    }

}
