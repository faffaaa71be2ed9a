/*
 * Holds the shared coin total and displays it. On start it creates the save entry with zero if
 * none exists, then loads the encrypted total. Every frame it reloads the total from the save and
 * shows the start_open panel while the static double_money flag is set. Other scripts change
 * CoinNumber and save it, so a change appears here only after it is saved.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using ProgressBar;

public class Scene_control : MonoBehaviour
{
    public static ObscuredInt CoinNumber = 0;
    public Text money_text;
    public GameObject loading;
    public GameObject ad_table;

    public static bool double_money = false;
    public GameObject start_open;
    void Start()
    {
        if (ES2.Exists("savefile.sv?tag=money") == false)
        {
            CoinNumber = 0;
            ES2.Save(CoinNumber.GetEncrypted(), "savefile.sv?tag=money");
        }
            loading.SetActive(false);
        // This runs on every scene start, so a double-money flag set earlier does not carry over
        // into the new scene.
        double_money = false;
        CoinNumber.SetEncrypted(ES2.Load<int>("savefile.sv?tag=money"));
        money_text.text = System.Convert.ToString(CoinNumber);
    }
    void Update()
    {
        if (double_money == true)
        {
            start_open.SetActive(true);
        }
        else if (double_money == false)
        {
            start_open.SetActive(false);
        }
        CoinNumber.SetEncrypted(ES2.Load<int>("savefile.sv?tag=money"));
        money_text.text = System.Convert.ToString(CoinNumber);
    }
    public void ad_table_open()
    {
        ad_table.SetActive(true);
    }
    public void ad_table_close()
    {
        ad_table.SetActive(false);
    }
    public void savedata()
    {
        Debug.Log("save");
        ES2.Save(Scene_control.CoinNumber.GetEncrypted(), "savefile.sv?tag=money");
    }
    public void loaddate()
    {
        Debug.Log("load");
        Scene_control.CoinNumber.SetEncrypted(ES2.Load<int>("savefile.sv?tag=money"));
    }

}
