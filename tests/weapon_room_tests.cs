/*
 * Tests of the weapon room: walking the row of guns with the arrows and the buttons shown for
 * each, buying, equipping and upgrading against the saved balance, the weapon ad, and that the
 * next round and a later separate run of the program both follow what was bought and equipped.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class weapon_room_tests : game
{
    [Fact]
    public void the_arrows_walk_the_guns_and_show_each_ones_image_levels_and_buttons()
    {
        weapon_control.gun1_sk2_level = 0.5f;
        // Three waits pass the loading scene into the weapon room, which opens on guna, the right
        // end of the row and the gun equipped on a first start.
        play("click wepon_room", "wait 3");
        Assert.True(find("guna_image_show").activeSelf);
        Assert.False(find("rightbtn").activeSelf);
        Assert.True(find("equi_btnn").activeSelf);
        Assert.True(find("light_red_a").activeSelf);
        Assert.False(find("light_red_1").activeSelf);
        // Left walks guna, gun2, gun1; gun1 is the left end, and two clicks right return to guna.
        play("click left_btn", "wait 1");
        Assert.True(find("gun2_image_show").activeSelf);
        Assert.True(find("leftbtn").activeSelf && find("rightbtn").activeSelf);
        Assert.True(find("buy_btnn").activeSelf);
        Assert.False(find("equi_btnn").activeSelf);
        play("click left_btn", "wait 1");
        Assert.True(find("gun1_image_show").activeSelf);
        Assert.False(find("leftbtn").activeSelf);
        Assert.Equal(0.5f, get<Image>("skil2_level_image").fillAmount);
        play("click right_btn", "click right_btn", "wait 1");
        Assert.True(find("guna_image_show").activeSelf);
    }

    [Fact]
    public void a_bought_and_equipped_gun_is_the_one_the_next_round_arms()
    {
        save_coins(3500);
        play("click wepon_room", "wait 3", "click left_btn", "click left_btn", "click buy_btn", "click equi_btn", "wait 1");
        Assert.True(weapon_control.gun_1_buy && weapon_control.gun1_equ);
        Assert.False(weapon_control.guna_equ || weapon_control.gun2_equ);
        // 3500 coins with 500 left means gun1 cost 3000; equipping it clears the other two guns.
        Assert.Equal("500", text("money_text"));
        Assert.True(find("light_red_1").activeSelf);
        Assert.True(find("equi_btnn").activeSelf);
        play("click main_to_start", "wait 3");
        Assert.True(find("gun1").activeSelf);
        Assert.False(find("guna").activeSelf || find("gun2").activeSelf);
        Assert.True(find("gun1trigger").activeSelf);
    }

    [Fact]
    public void too_few_coins_buy_and_upgrade_nothing_and_an_unbought_gun_is_not_equipped()
    {
        save_coins(5999);
        // One left click shows gun2, which 5999 coins do not buy, so equipping it leaves guna
        // equipped.
        play("click wepon_room", "wait 3", "click left_btn", "click buy_btn", "click equi_btn");
        Assert.False(weapon_control.gun_2_buy || weapon_control.gun2_equ);
        Assert.True(weapon_control.guna_equ);
        save_coins(999);
        // Still on gun2, 999 coins buy no skill 1 upgrade and the balance stays unchanged.
        play("wait 1", "click skil_1_btn", "wait 1");
        Assert.Equal(0f, weapon_control.gun2_sk1_level);
        Assert.Equal("999", text("money_text"));
    }

    [Fact]
    public void ten_upgrades_reach_the_top_level_and_the_round_follows_it()
    {
        save_coins(11000);
        play("click wepon_room", "wait 3");
        // 11000 with 1000 left is 10000 spent over ten upgrades, reaching level 1, after which the
        // button hides and a further click changes nothing.
        play(Enumerable.Repeat("click skil_3_btn", 10).ToArray());
        play("wait 1");
        Assert.Equal(1f, weapon_control.guna_sk3_level);
        Assert.False(find("skil_3_btn").activeSelf);
        play("click skil_3_btn", "wait 1");
        Assert.Equal(1f, weapon_control.guna_sk3_level);
        Assert.Equal("1000", text("money_text"));
        play("click main_to_start", "wait 3");
        // At level 1 the round sets guna skill 3 to 200 attack and a 5 cooldown.
        Assert.Equal(200, (int)control_scene.guna_skill3_attack);
        Assert.Equal(5f, control_scene.guna_skil3_coolingTimer);
    }

    [Fact]
    public void the_weapon_ad_adds_3000_saved_coins()
    {
        play("click wepon_room", "wait 3", "click showAd_weapon", "wait 1");
        Assert.Equal(3000, saved_coins());
        Assert.Equal("3000", text("money_text"));
    }

    [Fact]
    public void weapons_and_balance_read_back_after_a_restart()
    {
        // Both runs start in this test's folder, so the second reads what the first saved: 500000
        // from the coin button less 7000 for gun2 and one skill 1 upgrade leaves 493000, and gun2
        // is armed instead of guna.
        run_start("click by_button", "click wepon_room", "wait 3", "click left_btn", "click buy_btn", "click equi_btn", "click skil_1_btn");
        string[] shown = run_start("wait 1", "show", "click main_to_start", "wait 3", "show");
        Assert.Contains("money_text text \"493000\" RGBA(1, 1, 1, 1)", shown);
        Assert.Contains("gun2", shown);
        Assert.DoesNotContain("guna", shown);
        Assert.Contains("gun2_skil1_coolingImage fill 0.9818182", shown);
    }
}
