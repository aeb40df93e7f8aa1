/*
 * Enum with three values naming dialogue actors: PLAYER, NPC and INNER.
 */
using UnityEngine;

public enum DialogueActor 
{
    PLAYER, NPC, INNER
}
