/*
 * Grants 500000 coins when by_button is called and saves the encrypted total under the money key
 * that Scene_control reloads each frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using ProgressBar;

public class in_purchase : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {

    }
    public void by_button()
    {
        Scene_control.CoinNumber += 500000;
        Debug.Log("succ");
        ES2.Save(Scene_control.CoinNumber.GetEncrypted(), "savefile.sv?tag=money");
    }

}
