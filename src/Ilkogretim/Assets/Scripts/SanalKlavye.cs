/*
 * Types text into a list of TextMeshPro lines from on-screen key buttons, filling one active line
 * at a time. Key presses go through HarfButton to AddCharacter, which moves on to the next line
 * when the text grows wider than the current line's rectangle. Delete steps back a line once the
 * current one is empty. A shared case flag, toggled by BuyukHarf, sets both the case of typed
 * letters and the case of the key labels, and Return or EnterButton advances to the next line.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SanalKlavye : MonoBehaviour
{
    public static SanalKlavye instance;

    public int maxCharacters = 50;

    private bool _isUpperLetter = false;

    public List<TextMeshProUGUI> textMeshPros;
    /// <summary>
    /// Index into textMeshPros of the line receiving input; EnterButton and RemoveButtonPressed
    /// keep it between 0 and Count - 1.
    /// </summary>
    private int activeTextIndex = 0;

    [SerializeField] private TextMeshProUGUI[] harfTextler;
    [SerializeField] private TextMeshProUGUI buyukKucukHarfText;

    private void Start()
    {
        instance = this;
    }

    public void ClearScene()
    {
        DeleteAll();

        _isUpperLetter = false;
        foreach (var item in harfTextler)
        {
            item.text = item.text.ToLower();
            item.alignment = TextAlignmentOptions.Bottom;
        }
    }

    public void HarfButton(string letter)
    {
        // Only the first character of the button's argument is used, so the argument must be
        // non-empty.
        char c = letter[0];
        string text;
        if (_isUpperLetter)
        {
            c = System.Char.ToUpper(c);
            text = c.ToString();
        }
        else
        {
            c = System.Char.ToLower(c);
            text = c.ToString();
        }

        AddCharacter(text);
        // Clears the UI selection so the key button does not stay selected after the click.
        EventSystem.current.SetSelectedGameObject(null);
    }

    public void BuyukHarf()
    {

        // Toggles the case and restyles every key label to match: upper case centred on the
        // midline, lower case on the bottom.
        if (_isUpperLetter == false)
        {
            _isUpperLetter = true;
            buyukKucukHarfText.text = "Küçük";
            foreach (var item in harfTextler)
            {
                item.text = item.text.ToUpper();
                item.alignment = TextAlignmentOptions.Midline;
            }
        }
        else if (_isUpperLetter == true)
        {
            _isUpperLetter = false;
            buyukKucukHarfText.text = "Büyük";
            foreach (var item in harfTextler)
            {
                item.text = item.text.ToLower();
                item.alignment = TextAlignmentOptions.Bottom;
            }
            
        }


        
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Return))
        {
            EnterButton();
        }
    }

    public void EnterButton()
    {
        // Stops at the last line, so Return on the final line does nothing.
        if (activeTextIndex < textMeshPros.Count - 1)
        {
            activeTextIndex++;
            ActivateTextMeshPro(activeTextIndex);
        }
    }

    public void DeleteAll()
    {
        foreach (var item in textMeshPros)
        {
            item.text = "";
        }
        // Lines made active earlier stay active; only their text and the index are reset.
        activeTextIndex = 0;
    }

    public void Delete()
    {
        RemoveButtonPressed();
    }

    public void GetScene(int i) 
    {
        SceneManager.LoadScene(i);
    }

    private void AddCharacter(string c)
    {

        textMeshPros[activeTextIndex].text += c;

        // Fit check: after appending, the text's preferred width is compared with the line's rect
        // width, so the character that crosses the edge is taken off again.
        float textWidth = textMeshPros[activeTextIndex].preferredWidth;
        float textMeshProWidth = textMeshPros[activeTextIndex].GetComponent<RectTransform>().rect.width;

        if (textWidth >= textMeshProWidth)
        {
            textMeshPros[activeTextIndex].text = textMeshPros[activeTextIndex].text.Substring(0, textMeshPros[activeTextIndex].text.Length - 1);
            // If another line follows, the removed character moves there; on the last line it is
            // dropped, which caps input at what the lines can show.
            if (activeTextIndex < textMeshPros.Count - 1)
            {
                EnterButton();
                textMeshPros[activeTextIndex].text += c;
            }
        }

    }

    private void RemoveButtonPressed()
    {
        if (textMeshPros[activeTextIndex].text.Length > 0)
        {
            textMeshPros[activeTextIndex].text = textMeshPros[activeTextIndex].text.Substring(0, textMeshPros[activeTextIndex].text.Length - 1);
        }
        else
        {
            if (activeTextIndex > 0)
            {
                activeTextIndex--;
                ActivateTextMeshPro(activeTextIndex);
            }
        }
    }

    private void ActivateTextMeshPro(int index)
    {
        // Only shows the line; nothing here hides lines again.
        textMeshPros[index].gameObject.SetActive(true);
    }


}
