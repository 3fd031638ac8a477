/*
 * Shows two syllable strings in separate text areas, with the left one in red, and also joins them
 * into one rich-text line where the first part is red and the second black.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeceVeSozcukDoluTwo : MonoBehaviour
{
    public TextArea leftTextArea;
    public TextArea rightTextArea;
    public TextEdit textEdit;
    public Image resim;

    
    private void Start()
    {
      
    }
   

    public void SetLetters(string letter1, string letter2)
    {
        leftTextArea.yazi = letter1;
        leftTextArea.textArea_txt.color = Color.red;
        rightTextArea.yazi = letter2;
    
        // Builds colour-tagged text, e.g. "ba" and "l" give
        // "<color=red>ba</color><color=black>l</color>".
        string basilacakKelime = "<color=red>" + letter1 + "</color>";
        basilacakKelime += "<color=black>" + letter2 + "</color>";
        textEdit.SetText(basilacakKelime);
    }
}
