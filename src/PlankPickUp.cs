/*
 * Lets the player pick up a plank. While a Player-tagged collider is inside the trigger a hint
 * shows, and an Interact press adds "plank" to that player's inventory and destroys this object.
 */
using TMPro;
using UnityEngine;

public class PlankPickUp : MonoBehaviour
{
    TextMeshPro hint;
    PlayerInventory playerInventory;

    // Start is called before the first frame update
    void Start()
    {
        hint = GetComponentInChildren<TextMeshPro>();
        hint.gameObject.SetActive(false);
    }

    private void Update()
    {
        // playerInventory also serves as the in-range flag: it is set on enter and cleared to null
        // on exit.
        if (playerInventory && Input.GetButtonDown("Interact")) 
        {
            playerInventory.PickUpItem("plank");
            Destroy(gameObject);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            hint.gameObject.SetActive(true);
            playerInventory = collision.GetComponent<PlayerInventory>();
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            hint.gameObject.SetActive(false);
            playerInventory = null;
        }
    }

}
