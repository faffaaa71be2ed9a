/*
 * Calls LoadScene for build index 3 from Update, so the scene switches as soon as this object
 * runs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using ProgressBar;

public class main_to_control : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        SceneManager.LoadScene(3);
    }
}
