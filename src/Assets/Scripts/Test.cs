/*
 * Wraps each letter of a fixed word in its own randomly chosen color tag, then shows the result in
 * the label once at start.
 */
using System;
using System.Text;
using TMPro;
using UnityEngine;
using Random = UnityEngine.Random;

public class Test : MonoBehaviour
{
    public TextMeshProUGUI textMeshPro;
        
    void Start()
    {
        string text = "merhaba";
        Color[] colors = {Color.red, Color.green, Color.blue, Color.yellow, Color.cyan, Color.magenta};
        
        StringBuilder sb = new StringBuilder();
            
        for (int i = 0; i < text.Length; i++)
        {
            // The integer overload of Random.Range excludes its maximum, so the index runs from 0
            // to 5.
            Color randomColor = colors[Random.Range(0, colors.Length)];
            // ToHtmlStringRGB returns six hex digits without a '#', so the prefix is added here;
            // red gives FF0000.
            sb.Append($"<color=#{ColorUtility.ToHtmlStringRGB(randomColor)}>{text[i]}</color>");
        }

        textMeshPro.text = sb.ToString();
    }
}
