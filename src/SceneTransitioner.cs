/*
 * Loads the scene at build index sceneToLoad, 1 by default, when a Player-tagged collider enters
 * the trigger.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneTransitioner : MonoBehaviour
{
    [SerializeField] private int sceneToLoad = 1;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            SceneManager.LoadScene(sceneToLoad);
        }
    }
}
