using System.Collections;
using TMPro;
using UnityEngine;

/// <summary>
/// Types a line into this object's text letter by letter.
/// </summary>
public class DialogueAnimator : MonoBehaviour
{
    public float letterDelay = .03f;

    TMP_Text textBox;

    // Awake, not Start: WriteText may come right after the object is shown.
    void Awake()
    {
        textBox = GetComponent<TMP_Text>();
    }

    public void WriteText(string line)
    {
        // A new line replaces the one still being typed.
        StopAllCoroutines();
        StartCoroutine(TypeLine(line));
    }

    IEnumerator TypeLine(string line)
    {
        textBox.text = "";
        foreach (char letter in line)
        {
            textBox.text += letter;
            yield return new WaitForSeconds(letterDelay);
        }
    }
}
