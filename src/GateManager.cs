using UnityEngine;

/// <summary>
/// Gate closed by the number lock: shows the lock when the player arrives, and is removed by OpenGate.
/// </summary>
public class GateManager : MonoBehaviour
{
    public string[] dialogue;
    public CodeManager codeManager;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            // The lock reads its dialogue from this gate and opens it.
            codeManager.gateManager = this;
            codeManager.gameObject.SetActive(true);
        }
    }

    public void OpenGate()
    {
        Destroy(gameObject);
    }
}
