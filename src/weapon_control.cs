/*
 * Carries out the weapon room's buttons on shared static state: each button finds the gun in view
 * by matching this object's z position against the three show objects. It then checks that gun's
 * ownership, price or level, takes coins through pay, and writes every changed value through save.
 * The statics start from load, which falls back to the given value when the save file lacks the
 * tag.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Weapon room buttons: buy, equip and upgrade the gun the camera shows. The state is static and
/// loaded from the save file before anything reads it; each change is saved at once.
/// </summary>
public class weapon_control : MonoBehaviour
{
    public GameObject guna_show;
    public GameObject gun1_show;
    public GameObject gun2_show;

    //技能等級 0~1，每級 0.1
    public static float guna_sk1_level = load("guna_sk1_level", 0f), guna_sk2_level = load("guna_sk2_level", 0f), guna_sk3_level = load("guna_sk3_level", 0f);
    public static float gun1_sk1_level = load("gun1_sk1_level", 0f), gun1_sk2_level = load("gun1_sk2_level", 0f), gun1_sk3_level = load("gun1_sk3_level", 0f);
    public static float gun2_sk1_level = load("gun2_sk1_level", 0f), gun2_sk2_level = load("gun2_sk2_level", 0f), gun2_sk3_level = load("gun2_sk3_level", 0f);

    //購買與裝備，guna 是初始武器
    public static bool gun_a_buy = load("gun_a_buy", true), gun_1_buy = load("gun_1_buy", false), gun_2_buy = load("gun_2_buy", false);
    public static bool guna_equ = load("guna_equ", true), gun1_equ = load("gun1_equ", false), gun2_equ = load("gun2_equ", false);

    //價格
    public static ObscuredInt gun1_price = 3000, gun2_price = 6000, level_price = 1000;

    public void buy_btn()
    {
        // Only gun1 and gun2 can be bought; nothing happens when the gun in view is owned, is
        // guna, or costs more than the coins held.
        if (shown(gun1_show) && gun_1_buy == false && pay(gun1_price))
        {
            gun_1_buy = save(true, "gun_1_buy");
        }
        else if (shown(gun2_show) && gun_2_buy == false && pay(gun2_price))
        {
            gun_2_buy = save(true, "gun_2_buy");
        }
    }

    public void equi_btn()
    {
        // With gun2 in view and owned, the three saves below give gun2_equ true and the other two
        // false; with no owned gun in view, nothing changes.
        if ((shown(guna_show) && gun_a_buy) || (shown(gun1_show) && gun_1_buy) || (shown(gun2_show) && gun_2_buy))
        {
            guna_equ = save(shown(guna_show), "guna_equ");
            gun1_equ = save(shown(gun1_show), "gun1_equ");
            gun2_equ = save(shown(gun2_show), "gun2_equ");
        }
    }

    public void skil_1_btn()
    {
        level_up("_sk1_level");
    }
    public void skil_2_btn()
    {
        level_up("_sk2_level");
    }
    public void skil_3_btn()
    {
        level_up("_sk3_level");
    }

    //升級所看武器的技能，等級以十分之一計，十級為 1
    void level_up(string skill)
    {
        string gun = shown(guna_show) ? "guna" : shown(gun1_show) ? "gun1" : shown(gun2_show) ? "gun2" : null;
        System.Reflection.FieldInfo level = gun == null ? null : typeof(weapon_control).GetField(gun + skill);
        // With no gun in view the level reads as 1, so nothing is paid. Otherwise 0.3 becomes (3 +
        // 1) / 10 = 0.4; rounding first drops float drift, so ten steps end at exactly 1 and then
        // stop.
        float now = level == null ? 1 : (float)level.GetValue(null);
        if (now < 1 && pay(level_price))
        {
            level.SetValue(null, save((Mathf.Round(now * 10) + 1) / 10, level.Name));
        }
    }

    bool shown(GameObject gun_show)
    {
        return transform.position.z == gun_show.transform.position.z;
    }

    static bool pay(int price)
    {
        if (Scene_control.CoinNumber < price)
        {
            return false;
        }
        Scene_control.CoinNumber -= price;
        // The coins are saved in their scrambled GetEncrypted form under the tag money.
        ES2.Save(Scene_control.CoinNumber.GetEncrypted(), "savefile.sv?tag=money");
        return true;
    }

    static T save<T>(T value, string tag)
    {
        ES2.Save(value, "savefile.sv?tag=" + tag);
        return value;
    }

    static T load<T>(string tag, T start)
    {
        return ES2.Exists("savefile.sv?tag=" + tag) ? ES2.Load<T>("savefile.sv?tag=" + tag) : start;
    }
}
