/*
 * Tests of a round: arming the equipped gun and setting skill values from levels, deer arriving
 * and the limit display, fire and skill effects with cooldowns, animator flags from keys and
 * buttons, deer and zombie damage and deaths, the game over payout, pausing, restarting and the
 * two in-round ads. Each starts with round(), which leaves one deer on the field.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

public class round_tests : game
{
    [Fact]
    public void a_round_arms_the_equipped_gun_sets_skills_by_level_and_resets_the_hud()
    {
        weapon_control.guna_equ = false;
        weapon_control.gun2_equ = true;
        weapon_control.gun2_sk3_level = 0.3f;
        // Kills and money left from an earlier round are set here to show the round resets them to
        // 0.
        control_scene.kille_number = 5;
        control_scene.now_money = 70;
        round();
        Assert.True(find("gun2").activeSelf);
        Assert.False(find("guna").activeSelf || find("gun1").activeSelf);
        // With skill 3 at level 0.3 the round sets its attack to 60 and cooldown to 8.5; skill 1
        // at level 0 has no attack.
        Assert.Equal(60, (int)control_scene.gun2_skill3_attack);
        Assert.Equal(0, (int)control_scene.gun2_skill1_attack);
        Assert.Equal(8.5f, control_scene.gun2_skil3_coolingTimer);
        Assert.Equal("0", text("kill_text"));
        Assert.Equal("0", text("money_text"));
        Assert.Equal("100", text("hum_blood_text"));
        Assert.False(find("pause_state_table").activeSelf || find("game_over_table").activeSelf);
    }

    [Fact]
    public void deer_come_every_two_seconds_up_to_the_limit_and_the_count_turns_red_past_limit_less_ten()
    {
        round();
        Assert.Equal("1", text("master_number_text"));
        // Twenty-one waits bring exactly one more deer.
        play("wait 21");
        Assert.Equal(2, scene_host.objects().Count(obj => obj.name == "deer"));
        Assert.Equal("2", text("master_number_text"));
        control_scene.master_max = 12;
        play("wait 1");
        // With 2 deer, a limit of 12 leaves the count white while 11 turns it red: 2 exceeds 11
        // less 10, which is 1, but not 12 less 10, which is 2.
        Assert.Equal(Color.white, get<Text>("master_number_text").color);
        control_scene.master_max = 11;
        play("wait 1");
        Assert.Equal(Color.red, get<Text>("master_number_text").color);
        control_scene.master_max = 2;
        // Once the limit equals the deer already present, thirty more waits bring no new deer.
        play("wait 30");
        Assert.Equal(2, (int)control_scene.master_numer);
    }

    [Fact]
    public void fire_and_skill_buttons_show_effects_and_a_released_skill_cools_down()
    {
        round();
        play("click btn_fire_start");
        Assert.True(find("fire_normal").activeSelf);
        Assert.True(flag("player", "fire_idle"));
        play("click btn_fire_stop", "click btn_skill2_fire_start");
        Assert.False(find("fire_normal").activeSelf);
        Assert.True(find("guna_skill_2").activeSelf);
        play("wait 100", "click btn_skill2_fire_stop");
        Assert.False(find("guna_skill_2").activeSelf);
        Assert.True(flag("player", "idle"));
        play("wait 20");
        // Twenty waits after release the countdown reads 6 with the fill at 0.75; 61 more end it
        // and hide both image and text.
        Assert.Equal("6", text("guna_clod_text2"));
        Assert.Equal(0.75f, get<Image>("guna_skil2_coolingImage").fillAmount, 3);
        Assert.True(get<Image>("guna_skil2_coolingImage").enabled);
        play("wait 61");
        Assert.False(get<Image>("guna_skil2_coolingImage").enabled || get<Text>("guna_clod_text2").enabled);
        // a cooldown that ends while another gun is shown is over when its gun comes back
        play("click btn_skill2_fire_start", "click btn_skill2_fire_stop", "wait 20");
        find("guna").SetActive(false);
        find("gun1").SetActive(true);
        // The 20 waits before plus these 70 pass the 81 that ended the first cooldown, so it runs
        // out while gun1 is shown.
        play("wait 70");
        find("gun1").SetActive(false);
        find("guna").SetActive(true);
        play("wait 1");
        Assert.False(get<Image>("guna_skil2_coolingImage").enabled || get<Text>("guna_clod_text2").enabled);
    }

    [Fact]
    public void keys_and_the_run_button_drive_the_animator()
    {
        round();
        play("press Horizontal", "wait 1");
        Assert.True(flag("player", "run") && !flag("player", "idle"));
        play("release Horizontal", "wait 1");
        Assert.True(flag("player", "idle") && !flag("player", "run"));
        // Fire1 held while moving vertically sets fire_walking; the run button then sets run and
        // clears it.
        play("press Vertical", "press Fire1", "wait 1");
        Assert.True(flag("player", "fire_walking"));
        play("click btnstart");
        Assert.True(flag("player", "run") && !flag("player", "fire_walking"));
    }

    [Fact]
    public void a_deer_loses_blood_by_tag_and_at_none_pays_a_kill_and_leaves_a_corpse_for_ten_seconds()
    {
        weapon_control.guna_sk3_level = 1f;
        round();
        // The touch is set before the fire button shows the effect; one wait of normal fire leaves
        // the deer at 149 blood.
        play("touch fire_normal deer", "click btn_fire_start", "wait 1");
        Assert.Equal(149, get<master_deer>("deer").master_blood);
        // Skill 3 at level 1 finishes the deer in one wait, paying 20 and one kill and bringing
        // the deer count to 0.
        play("click btn_fire_stop", "touch guna_skill_3 deer", "click btn_skill3_fire_start", "wait 1");
        Assert.Null(find("deer"));
        Assert.Equal(1, (int)control_scene.kille_number);
        Assert.Equal(20, (int)control_scene.now_money);
        Assert.Equal(0, (int)control_scene.master_numer);
        Assert.NotNull(find("deadReplacement"));
        // The corpse is gone 101 waits later.
        play("wait 101");
        Assert.Null(find("deadReplacement"));
    }

    [Fact]
    public void a_deer_at_the_player_stops_and_its_attack_hits_once_half_a_second_after_each_entry()
    {
        round();
        // The deer is placed at the player, in the attack zone and on the trigger at once, so it
        // stops and attacks.
        play("touch deer player", "touch zone player", "touch trigger player", "wait 2");
        Assert.True(get<NavMeshAgent>("deer").isStopped);
        Assert.True(flag("deer", "attack"));
        // No blood is lost in the first six waits after entry; the seventh takes 10, and staying
        // in the zone takes no more.
        play("wait 4");
        Assert.Equal(100, (int)control_scene.hum_blood);
        play("wait 1");
        Assert.Equal(90, (int)control_scene.hum_blood);
        play("wait 20");
        Assert.Equal(90, (int)control_scene.hum_blood);
        // Leaving and entering the zone again brings one more hit of 10 within seven waits.
        play("part zone player", "wait 1", "touch zone player", "wait 7");
        Assert.Equal(80, (int)control_scene.hum_blood);
    }

    [Fact]
    public void at_no_blood_the_player_falls_and_the_round_pays_out_once_and_stops()
    {
        save_coins(500);
        round();
        control_scene.kille_number = 2;
        game_over(40);
        Assert.True(find("game_over_table").activeSelf);
        // Without the ad the doubled share is 0, so the total is 500 saved plus 40 earned.
        Assert.Equal(new[] { "2", "500", "40", "0", "540" }, new[] { "kill_text", "money_now", "make_money", "double_text_money", "total_money" }.Select(text));
        Assert.Equal(0f, Time.timeScale);
        Assert.Null(find("player"));
        Assert.NotNull(find("deadReplacement"));
        // Five more waits still leave 540 saved, so the payout is not repeated.
        play("wait 5");
        Assert.Equal(540, saved_coins());
    }

    [Fact]
    public void pause_continue_restart_and_back_to_the_menu()
    {
        round();
        // While paused, thirty waits bring no new deer.
        play("click stop_game", "wait 30");
        Assert.True(find("pause_state_table").activeSelf);
        Assert.Equal(1, (int)control_scene.master_numer);
        play("click continue_game");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(find("pause_state_table").activeSelf);
        // Restart reloads scene 1 and sets time running again even though the pause had stopped
        // it.
        play("click stop_game", "click repeat_game", "wait 1");
        Assert.Equal(1, scene_host.scene);
        Assert.Equal(1f, Time.timeScale);
        play("wait 2", "click back_scene", "wait 1");
        Assert.Equal(0, scene_host.scene);
    }

    [Fact]
    public void the_monster_limit_ad_pauses_while_its_table_is_open_and_raises_the_limit()
    {
        round();
        Assert.True(find("zom_btn").activeSelf);
        play("click ad_zom_table_open");
        // Opening the ad table stops time until the ad is taken or the table closed.
        Assert.Equal(0f, Time.timeScale);
        Assert.True(find("ad_zom_table").activeSelf);
        play("click ad_zom_table_close", "click ad_zom_open", "wait 1");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(find("ad_zom_table").activeSelf);
        Assert.Equal("999", text("master_number_max"));
    }

    [Fact]
    public void the_game_over_ad_pays_the_round_again()
    {
        save_coins(100);
        round();
        game_over(30);
        // 160 is 100 saved, 30 earned and 30 more for the ad; the second click adds nothing.
        play("click double_money_again", "click double_money_again");
        Assert.Equal(160, saved_coins());
        Assert.Equal(30, (int)control_scene.now_see_vidoe_money);
    }

    [Fact]
    public void the_zombie_stops_at_the_player_and_falls_after_twelve_bombs()
    {
        round();
        // Touching the player stops the zombie and starts its attack; parting frees it for the
        // bombs.
        play("touch zombie player", "wait 2");
        Assert.True(get<NavMeshAgent>("zombie").isStopped);
        Assert.True(flag("zombie", "attack"));
        play("part zombie player", "wait 1");
        for (int hit = 1; hit <= 12; hit++)
        {
            Assert.NotNull(find("zombie"));
            // The bomb is touched and parted once per hit; the zombie stands before the twelfth
            // hit and is gone after it, leaving a corpse.
            play("touch bomb1 zombie", "wait 1", "part bomb1 zombie", "wait 1");
        }
        Assert.Null(find("zombie"));
        Assert.NotNull(find("deadReplacement"));
    }
}
