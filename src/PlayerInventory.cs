using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Items the player carries, by name.
/// </summary>
public class PlayerInventory : MonoBehaviour
{
    public bool movedTyres;

    List<string> items = new List<string>();

    public void PickUpItem(string item)
    {
        items.Add(item);
    }

    public bool SearchInventory(string item)
    {
        return items.Contains(item);
    }
}
