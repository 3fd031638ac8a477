/*
 * Feeds typed keyboard input each frame into a list of TextMeshPro fields that act as consecutive
 * lines. Characters append to the active field, and a character that would make the text reach the
 * field's width moves to the next field instead. Backspace deletes from the active field and steps
 * back to the previous field once it is empty. Enter advances to the next field, wrapping to the
 * first.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class MeasureText : MonoBehaviour
{
    public List<TextMeshProUGUI> textMeshPros;
    /// <summary>
    /// Index into textMeshPros of the field taking input; Start activates index 0, so the list
    /// needs at least one entry.
    /// </summary>
    private int activeTextIndex = 0;

    void Start()
    {
        ActivateTextMeshPro(activeTextIndex);
    }

    void Update()
    {
        string input = Input.inputString;
        foreach (char c in input)
        {
            // Stepping back to the previous field removes nothing for this key press; the next
            // backspace starts trimming that field.
            if (c == '\b') // Backspace tuşu basılı tutulduğunda sil
            {
                if (textMeshPros[activeTextIndex].text.Length > 0)
                {
                    textMeshPros[activeTextIndex].text = textMeshPros[activeTextIndex].text.Substring(0, textMeshPros[activeTextIndex].text.Length - 1);
                }
                else if (activeTextIndex > 0)
                {
                    activeTextIndex--;
                    ActivateTextMeshPro(activeTextIndex);
                }
            }
            else if (c == '\n' || c == '\r') // Yeni satıra geç
            {
                // With three fields, Enter on index 2 gives (2 + 1) % 3 = 0, back to the first
                // field.
                activeTextIndex = (activeTextIndex + 1) % textMeshPros.Count;
                ActivateTextMeshPro(activeTextIndex);
            }
            else
            {
                textMeshPros[activeTextIndex].text += c;
                float preferredWidth = textMeshPros[activeTextIndex].preferredWidth;
                float textFieldWidth = textMeshPros[activeTextIndex].GetComponent<RectTransform>().rect.width;
                // The character is appended first so preferredWidth, the width the text would
                // need, can be compared with the field's rect width; on overflow the append is
                // undone.
                if (preferredWidth >= textFieldWidth)
                {
                    textMeshPros[activeTextIndex].text = textMeshPros[activeTextIndex].text.Substring(0, textMeshPros[activeTextIndex].text.Length - 1);
                    // On the last field an overflowing character is dropped, so typing stops at
                    // the end of the final line.
                    if (activeTextIndex == textMeshPros.Count - 1) continue;
                    activeTextIndex = (activeTextIndex + 1) % textMeshPros.Count;
                    ActivateTextMeshPro(activeTextIndex);
                    // The moved character's width is not checked in the new field.
                    textMeshPros[activeTextIndex].text += c;
                }
            }

        }
    }

    void ActivateTextMeshPro(int index)
    {
        textMeshPros[index].gameObject.SetActive(true);
    }

    void DeactivateTextMeshPro(int index)
    {
        textMeshPros[index].gameObject.SetActive(false);
    }
}
