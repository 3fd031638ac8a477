/*
 * Types keyboard input into a chain of text fields, moving to the next field when one is full, and
 * back to the previous one on backspace from an empty field.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SanalKlavyeController : MonoBehaviour
{
    public List<TextMeshProUGUI> textMeshPros;
    private int activeTextIndex = 0;

    void Start()
    {
        ActivateTextMeshPro(activeTextIndex);
    }

    void Update()
    {
        // Holds every character typed since the last frame, so several can be handled in one call.
        string input = Input.inputString;

        foreach (char c in input)
        {
            if (c == '\b') // Backspace for keyboard
            {
                RemoveButton();
            }
            else if (c == '\n' || c == '\r') // Enter for keyboard
            {
                EnterButton();
            }
            else
            {
                AddCharacter(c.ToString());
            }
        }
    }

    void ActivateTextMeshPro(int index)
    {
        textMeshPros[index].gameObject.SetActive(true);
    }

    void AddCharacter(string c)
    {
        TextMeshProUGUI tmp = textMeshPros[activeTextIndex];
        tmp.text = tmp.text + c;
        float preferredWidth = textMeshPros[activeTextIndex].preferredWidth;

        float width = textMeshPros[activeTextIndex].GetComponent<RectTransform>().rect.width; 
        // When the text reaches the field's width, the character is taken back. On the last field
        // it is dropped; otherwise it moves to the next field, which is shown first.
        if (preferredWidth >= width)
        {
            textMeshPros[activeTextIndex].text = textMeshPros[activeTextIndex].text.Substring(0, textMeshPros[activeTextIndex].text.Length - 1);
            if (activeTextIndex == textMeshPros.Count - 1) return;
            activeTextIndex = (activeTextIndex + 1) % textMeshPros.Count; 
            ActivateTextMeshPro(activeTextIndex);
            textMeshPros[activeTextIndex].text += c;
        }
    }

    void RemoveButton()
    {
        
        if (textMeshPros[activeTextIndex].text.Length > 0)
        {
            textMeshPros[activeTextIndex].text = textMeshPros[activeTextIndex].text.Substring(0, textMeshPros[activeTextIndex].text.Length - 1);
        }
        else
        {
           
            // Moving back does not delete anything in the previous field; the next backspace does.
            if (activeTextIndex > 0)
            {
                activeTextIndex--;
                ActivateTextMeshPro(activeTextIndex);
            }
        }
    }

    void EnterButton()
    {
        
        // Wraps from the last field to the first; ActivateTextMeshPro only shows a field and never
        // hides the others.
        activeTextIndex = (activeTextIndex + 1) % textMeshPros.Count; 
        ActivateTextMeshPro(activeTextIndex);
    }
}
