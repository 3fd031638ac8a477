/*
 * Saves the last string passed to SetText in metin and shows it on the TextMeshPro label.
 */
using TMPro;
using UnityEngine;

public class TextEdit : MonoBehaviour
{
    public TextMeshProUGUI textMeshProUGUI;

    public string metin;

    private void Start()
    {
    }

    public void SetText(string value)
    {
        metin = value;
        textMeshProUGUI.text = value;
    }
}
