/*
 * Tests of the start menu: the saved coin balance and its display, the save and load buttons, the
 * coin button, the way through loading into the round and the weapon room, quitting, and the menu
 * ad that doubles the next round's pay.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class menu_tests : game
{
    [Fact]
    public void a_first_start_saves_no_coins_and_the_menu_shows_the_saved_balance()
    {
        play("wait 1");
        Assert.True(File.Exists("savefile.sv"));
        Assert.Equal(0, saved_coins());
        Assert.Equal("0", text("money_text"));
        // The shown balance follows the file only after another wait.
        save_coins(250);
        play("wait 1");
        Assert.Equal("250", text("money_text"));
    }

    [Fact]
    public void the_save_button_keeps_the_balance_and_the_load_button_reads_it_back()
    {
        play("wait 1");
        Scene_control.CoinNumber = 700;
        play("click savedata");
        // Setting 5 between save and load shows that the load reads the file back rather than
        // keeping the field.
        Scene_control.CoinNumber = 5;
        play("click loaddate");
        Assert.Equal(700, (int)Scene_control.CoinNumber);
    }

    [Fact]
    public void the_coin_button_adds_500000_saved_coins()
    {
        play("wait 1", "click by_button", "wait 1");
        Assert.Equal(500000, saved_coins());
        Assert.Equal("500000", text("money_text"));
    }

    [Fact]
    public void the_menu_leads_through_loading_to_the_round_and_the_weapon_room_and_quits()
    {
        play("wait 1", "click main_to_start");
        Assert.True(find("loading").activeSelf);
        // Each wait moves one step: scene 0 to 1 to 3 for the round, then back to the menu and 2
        // to 4 for the weapon room.
        play("wait 1");
        Assert.Equal(1, scene_host.scene);
        play("wait 1");
        Assert.Equal(3, scene_host.scene);
        play("click back_scene", "wait 1", "click wepon_room", "wait 1");
        Assert.Equal(2, scene_host.scene);
        play("wait 1");
        Assert.Equal(4, scene_host.scene);
        play("click exit_game");
        Assert.True(Application.quit_called);
    }

    [Fact]
    public void the_menu_ad_doubles_the_next_rounds_pay()
    {
        play("wait 1");
        Assert.True(find("ad_btn").activeSelf);
        play("click ad_table_open");
        Assert.True(find("ad_table").activeSelf);
        play("click ad_table_close", "click showAd", "wait 1");
        Assert.False(find("ad_table").activeSelf);
        Assert.True(find("start_open").activeSelf);
        round();
        game_over(20);
        // With the ad watched, 20 earned brings 20 extra, so from 0 saved coins the total and the
        // saved balance are both 40.
        Assert.Equal("20", text("double_text_money"));
        Assert.Equal("40", text("total_money"));
        Assert.Equal(40, saved_coins());
    }
}
