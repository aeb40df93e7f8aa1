/*
 * Shows a hint while the player stands in the trigger. Each Interact press there activates
 * mechanicDialogue, writes mechanicHint into it and hides it again after three seconds.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class TyreInteraction : MonoBehaviour
{
    public DialogueAnimatorWorld mechanicDialogue;
    public string mechanicHint;

    TextMeshPro hint;
    bool playerInRange;

    void Start()
    {
        hint = GetComponentInChildren<TextMeshPro>();
        // The hint starts hidden and appears only while a Player-tagged collider is inside.
        hint.gameObject.SetActive(false);
        playerInRange = false;
    }

    void Update()
    {
        if (playerInRange && Input.GetButtonDown("Interact"))
        {
            StartCoroutine(MechanicHint());
        }
    }

    IEnumerator MechanicHint() 
    {
        mechanicDialogue.gameObject.SetActive(true);
        mechanicDialogue.WriteText(mechanicHint);
        yield return new WaitForSeconds(3f);
        mechanicDialogue.gameObject.SetActive(false);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            hint.gameObject.SetActive(true);
            // This flag gates Update, so Interact presses outside the trigger start nothing.
            playerInRange = true;
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            hint.gameObject.SetActive(false);
            playerInRange = false;
        }
    }
}
