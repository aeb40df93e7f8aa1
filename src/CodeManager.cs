/*
 * Runs a four-digit code puzzle UI and shows the gate's dialogue lines one per Confirm press.
 * NumberSwitcher calls CheckCode after each digit change. On a match, the arrow buttons are
 * disabled, and one second later the gate opens and this UI is destroyed. gateManager is hidden
 * from the Inspector, so it must be set by code before Start runs.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CodeManager : MonoBehaviour
{
    DialogueAnimator dialogueAnim;
    [HideInInspector]
    public GateManager gateManager;
    TextMeshProUGUI[] numberTexts;
    Button[] arrows;

    public string correctCode="1234";
    int curLine;

    // Start is called before the first frame update
    void Start()
    {
        numberTexts = GetComponentsInChildren<TextMeshProUGUI>();
        dialogueAnim = GetComponentInChildren<DialogueAnimator>();
        arrows = GetComponentsInChildren<Button>();
        curLine = 0;
        if (curLine < gateManager.dialogue.Length) { dialogueAnim.WriteText(gateManager.dialogue[curLine]); curLine++; }
    }

    private void Update()
    {
        if (Input.GetButtonDown("Confirm") && curLine < gateManager.dialogue.Length)
        {
            dialogueAnim.WriteText(gateManager.dialogue[curLine]); curLine++;
        }
    }

    public void CheckCode() 
    {
        string code = "";
        for (int i = 0; i < 4; i++) 
        {
            // Reads the first character of each of the first four child texts in hierarchy order,
            // so digits 1, 2, 3, 4 give "1234". Each of those texts must be non-empty.
            code += numberTexts[i].text[0];
        }
        Debug.Log("correctCode = " + correctCode + ", code = " + code);
        if (code.Equals(correctCode)) 
        { 
            Debug.Log("closing down code ui");
            // Disabling the arrows keeps the digits fixed during the one-second wait.
            for(int i = 0; i < arrows.Length; i++)
            {
                arrows[i].interactable = false;
            }
            StartCoroutine(CloseUI()); 
        }
    }

    IEnumerator CloseUI() 
    {
        yield return new WaitForSeconds(1);
        gateManager.OpenGate();
        Destroy(gameObject);
    }
}
