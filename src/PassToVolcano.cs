/*
 * Guards the pass to the volcano. When a Player-tagged collider enters, the gate object is
 * destroyed if that player's inventory holds "pass". Either way, a world-space line shows for
 * three seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PassToVolcano : MonoBehaviour
{
    public GameObject gate;
    private DialogueAnimatorWorld volcanoPassDialogue;

    void Start()
    {
        volcanoPassDialogue = GetComponentInChildren<DialogueAnimatorWorld>();
        // The dialogue object stays hidden except while PlayDialogue runs.
        volcanoPassDialogue.gameObject.SetActive(false);
    }

    IEnumerator PlayDialogue(string line) 
    {
        volcanoPassDialogue.gameObject.SetActive(true);
        volcanoPassDialogue.WriteText(line);
        yield return new WaitForSeconds(3f);
        volcanoPassDialogue.gameObject.SetActive(false);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player")) 
        {
            string text = "";
            // Requires the Player-tagged collider to carry a PlayerInventory.
            if (collision.GetComponent<PlayerInventory>().SearchInventory("pass"))
            {
                text = "Go ahead.";
                Destroy(gate);
            }
            else
            {
                text = "You need a permit to go through here.";
            }
            StartCoroutine(PlayDialogue(text));
        }
    }
}
