/*
 * Lets the player repair a bridge with a plank. Entering the trigger shows a hint that depends on
 * whether the inventory holds "plank", and Interact while in range with one calls FixBridge.
 * FixBridge hides the hint, disables the child BoxCollider2D, shows the bridge sprite, destroys
 * the first Tyres-tagged object and sets the inventory's movedTyres. Once complete is set, later
 * entries and Interact presses are ignored.
 */
using TMPro;
using UnityEngine;

public class PlacePlank : MonoBehaviour
{
    BoxCollider2D col;
    SpriteRenderer spriteRend;
    TextMeshPro hint;
    PlayerInventory playerInventory;
    bool playerInRangeHasPlank;
    bool complete;

    private void Awake()
    {
        hint = GetComponentInChildren<TextMeshPro>();
        hint.gameObject.SetActive(false);
        col = GetComponentInChildren<BoxCollider2D>();
        col.enabled = true;
        spriteRend = GetComponentInChildren<SpriteRenderer>();
        spriteRend.enabled = false;
        playerInRangeHasPlank = false;
        complete = false;
    }

    private void Update()
    {
        if (!complete && playerInRangeHasPlank && Input.GetButtonDown("Interact"))
        {
            FixBridge();
        }
    }

    public void FixBridge()
    {
        Debug.Log("bridge fixed");
        hint.gameObject.SetActive(false);
        col.enabled = false;
        spriteRend.enabled = true;
        complete = true;
        Destroy(GameObject.FindGameObjectsWithTag("Tyres")[0]);

        // playerInventory is assigned only on a trigger entry, so a call before any entry skips
        // this step.
        if (playerInventory)
        {
            playerInventory.movedTyres = true;
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (!complete && collision.CompareTag("Player"))
        {
            playerInventory = collision.GetComponent<PlayerInventory>();
            hint.gameObject.SetActive(true);
            // The plank is checked only on entry. A plank gained while already inside changes
            // nothing until the player leaves and re-enters.
            if (playerInventory.SearchInventory("plank"))
            {
                Debug.Log("has plank");
                hint.text = "press E to fix";
                playerInRangeHasPlank = true;
            }
            else
            {
                Debug.Log("no plank");
                hint.text = "you need plank";
            }
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            hint.gameObject.SetActive(false);
            // Leaving clears the flag but keeps playerInventory, which FixBridge still reads.
            playerInRangeHasPlank = false;
        }
    }

}
