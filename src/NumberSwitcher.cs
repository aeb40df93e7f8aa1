/*
 * Holds one digit of the code, shows it in the child text and has the parent CodeManager recheck
 * the whole code after each change.
 */
using TMPro;
using UnityEngine;

public class NumberSwitcher : MonoBehaviour
{
    int number;
    CodeManager codeCheck;
    TextMeshProUGUI numberText;

    // Start is called before the first frame update
    void Start()
    {
        number = 0;
        numberText = GetComponentInChildren<TextMeshProUGUI>();
        numberText.text = number.ToString();
        codeCheck = GetComponentInParent<CodeManager>();
    }

    public void Switch(int inc) 
    {
        // Under % 0 - 1 would stay -1, so that case wraps to 9 here. Going up, 9 + 1 gives 10 % 10
        // = 0.
        if (number == 0 && inc == -1) { number = 9; }
        else { number = (number + inc) % 10; }
        
        numberText.text = number.ToString();
        codeCheck.CheckCode();
    }
}
