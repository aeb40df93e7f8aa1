/*
 * Runs a scripted volcano scene. On the first player entry, movement is locked, the camera zooms
 * to camLocBigger and dialogueBigger lines play one per Confirm press. After those, the smaller
 * bubble and camLocSmaller take over for dialogueSmaller. After the last line, the camera returns,
 * the player can move and exit becomes a trigger. Each camera Vector3 packs x, y and orthographic
 * size in z, and the size is cast to int, so 5.7 becomes 5.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Volcano : MonoBehaviour
{
    public Vector3 camLocBigger, camLocSmaller;
    public string[] dialogueBigger, dialogueSmaller;
    public DialogueAnimatorWorld dialogueObjBigger, dialogueObjSmaller;
    public BoxCollider2D exit;
    CameraMovement camMovement;
    bool sceneStarted;
    int curIdx;
    Vector3 prevCamLoc;
    PlayerMovement playerMovement;

    // Start is called before the first frame update
    void Start()
    {
        camMovement = Camera.main.GetComponent<CameraMovement>();
        sceneStarted = false;
        curIdx = 0;
        dialogueObjBigger.gameObject.SetActive(false);
        dialogueObjSmaller.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (sceneStarted && Input.GetButtonDown("Confirm"))
        {
            Progress();
        }
    }

    /// <summary>
    /// curIdx spans both arrays. With two lines each, the start writes bigger[0], then Confirm
    /// presses write bigger[1], smaller[0] and smaller[1], and the fifth press restores.
    /// </summary>
    void Progress()
    {
        if (curIdx < dialogueBigger.Length)
        {
            if (curIdx == 0) { return; }
            dialogueObjBigger.WriteText(dialogueBigger[curIdx]);
            curIdx++;
        }
        else if (curIdx < dialogueBigger.Length + dialogueSmaller.Length)
        {
            // The first smaller line falls at curIdx equal to dialogueBigger.Length. Here the
            // bubbles swap and the camera moves, and subtracting that length indexes
            // dialogueSmaller.
            if (curIdx == dialogueBigger.Length) 
            {
                dialogueObjBigger.gameObject.SetActive(false);
                dialogueObjSmaller.gameObject.SetActive(true);
                camMovement.ZoomCamera(new Vector2(camLocSmaller.x, camLocSmaller.y), (int)camLocSmaller.z, false);
            }
            dialogueObjSmaller.WriteText(dialogueSmaller[curIdx - dialogueBigger.Length]);
            curIdx++;
        }
        else
        {
            // curIdx no longer advances, so each later Confirm repeats this restore. A trigger
            // collider no longer blocks, so the player can pass exit.
            camMovement.ZoomCamera(new Vector2(prevCamLoc.x, prevCamLoc.y), (int)prevCamLoc.z, false);
            camMovement.ResumeFreeMovement();
            playerMovement.canMove = true;
            exit.isTrigger = true;
        }
        
    }

    IEnumerator InitDialogue()
    {
        dialogueObjBigger.gameObject.SetActive(true);
        // Saves the camera position and orthographic size so the final branch of Progress can
        // return to them.
        prevCamLoc = new Vector3(camMovement.gameObject.transform.position.x, camMovement.gameObject.transform.position.y, camMovement.GetComponent<Camera>().orthographicSize);
        camMovement.ZoomCamera(new Vector2(camLocBigger.x, camLocBigger.y), (int) camLocBigger.z, true);
        // Confirm presses are ignored during this half second because sceneStarted is still false.
        yield return new WaitForSeconds(.5f);
        sceneStarted = true;
        GetComponent<AudioSource>().Play();
        // dialogueBigger must hold at least one line.
        dialogueObjBigger.WriteText(dialogueBigger[curIdx]);
        curIdx++;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (!sceneStarted && collision.CompareTag("Player"))
        {
            playerMovement = collision.GetComponent<PlayerMovement>();
            playerMovement.canMove = false;
            StartCoroutine(InitDialogue());
        }
    }
}
