/*
 * Shows two single characters in the left and right text areas and a whole string in the word
 * area, by assigning each area's yazi value.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeceVeSozcukDoluOne : MonoBehaviour
{
    public TextArea leftTextArea;
    public TextArea rightTextArea;
    public TextArea wordTextArea;
    [Space(5)]
    public Image resim;

    string _leftString;
    string _rightString;
    string _wordString;

    private void Start()
    {
    }

    public void SetLetters(char letter1, char letter2, string letter3)
    {
        leftTextArea.yazi = letter1.ToString();
        rightTextArea.yazi = letter2.ToString();
        wordTextArea.yazi = letter3;


    }


}
