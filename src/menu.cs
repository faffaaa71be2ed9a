/*
 * Handles the main menu buttons. Each scene button first turns on the loading object, then loads
 * build index 1 or 2. exit_game quits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using ProgressBar;

public class menu : MonoBehaviour
{

    public GameObject loading;
    void Start()
    {
        
    }

    void Update()
    {

    }
    public void main_to_start()
    {
        loading.SetActive(true);
        SceneManager.LoadScene(1);
    }

    public void wepon_room()
    {
        loading.SetActive(true);
        SceneManager.LoadScene(2);
    }

    public void exit_game()
    {
        Application.Quit();
    }
}
