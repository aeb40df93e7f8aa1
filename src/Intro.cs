/*
 * Keeps the player object inactive until EnablePlayer is called. PlayIntroAnim hides the first
 * child button and fires the Animator's "Play" trigger.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Intro : MonoBehaviour
{
    public GameObject player;

    // Start is called before the first frame update
    void Start()
    {
        player.SetActive(false);
    }

    public void EnablePlayer() 
    {
        player.SetActive(true);
    }

    public void PlayIntroAnim()
    {
        GetComponentInChildren<Button>().gameObject.SetActive(false);
        GetComponent<Animator>().SetTrigger("Play");
    }
}
