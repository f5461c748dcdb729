/*
 * Builds an answer from letter buttons: each click appends the button's label and hides the
 * button, and Backspace undoes the latest press.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ButtonListener : MonoBehaviour
{
    public Text answer;

    /// <summary>
    /// Buttons are kept in press order, so Backspace restores them newest first and does nothing
    /// when none are left.
    /// </summary>
    private Stack<Button> presses = new Stack<Button>();

    public void OnClicked(Button button)
    { 
        if(button.gameObject.name == "Backspace")
        {
            if(presses.Count != 0)
            {
                Button lastpress = presses.Pop();
                lastpress.gameObject.SetActive(true);
                answer.text = answer.text.Substring(0, answer.text.Length - 1);
            }


        }
        else
        {
            answer.text += button.GetComponentInChildren<Text>().text;
            button.gameObject.SetActive(false);
            presses.Push(button);
        }

    }


}
