/*
 * Hides the outro screen at start. ShowOutroScreen disables the Animator and shows the screen, and
 * ExitApp quits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Outro : MonoBehaviour
{
    public RectTransform outroScreen;

    // Start is called before the first frame update
    void Start()
    {
        outroScreen.gameObject.SetActive(false);
    }

    public void ShowOutroScreen() 
    {
        GetComponent<Animator>().enabled = false;
        outroScreen.gameObject.SetActive(true);
    }

    public void ExitApp()
    {
        Debug.Log("Exiting");
        // Application.Quit does nothing inside the editor, where only the log line shows the call.
        Application.Quit();
    }
}
