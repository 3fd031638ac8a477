/*
 * Sizes and places a three-part text bubble (left cap, stretching middle, right cap) around a
 * string, estimating its width from the character count. TextWrite uses wide spacing for words and
 * narrow spacing for syllables and sets a colour. WordTextWrite always uses word spacing and can
 * colour syllables from kelimeHeceleri and capitalise the first letter. Both then set this
 * object's width to the total of the three parts and may place it after otherObject or midway
 * between leftObj and rightObj.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class TextArea : MonoBehaviour
{
    [Header("Hece Objler")]
    [SerializeField] private bool isReposition;
    [SerializeField] private RectTransform otherObject;
    
    [Header("Kelime Obje")]
    [SerializeField] public bool isWord;
    [SerializeField] private RectTransform leftObj;
    [SerializeField] private RectTransform rightObj;
    
    public string yazi;
    public List<string> kelimeHeceleri = new List<string>();

    public TextMeshProUGUI textArea_txt;

    [SerializeField] private RectTransform left;
    [SerializeField] private RectTransform middle;
    [SerializeField] private RectTransform right;

    private string currentYazi;
    private string renkliMetin;
    
    void Start()
    {
        
    }

    /// <summary>
    /// Width and spacing use the untrimmed length of yazi, while currentYazi keeps the trimmed
    /// copy. For a 4-character word the caps sit at ±92 and the middle is 162 wide; as a syllable
    /// they sit at ±64 and the middle is 98.
    /// </summary>
    public void TextWrite(string yazi, Color textColor)
    {
        currentYazi = yazi.Trim();
        
        int yaziBoyutu = yazi.Length;

        textArea_txt.GetComponent<RectTransform>().sizeDelta = new Vector2(yaziBoyutu * 25, middle.sizeDelta.y);

        if (isWord)
        {
            left.anchoredPosition = new Vector2(-32 - (15 * yaziBoyutu), 0);
            right.anchoredPosition = new Vector2(32 + (15 * yaziBoyutu), 0);
            middle.sizeDelta = new Vector2(34 + (32 * yaziBoyutu), middle.sizeDelta.y);
        }
        else
        {
            left.anchoredPosition = new Vector2(-32 - (8 * yaziBoyutu), 0);
            right.anchoredPosition = new Vector2(32 + (8 * yaziBoyutu), 0);
            middle.sizeDelta = new Vector2(34 + (16 * yaziBoyutu), middle.sizeDelta.y);
        }
        
        textArea_txt.color = textColor;

        textArea_txt.text = yazi;

        // Only the middle's width changes here, so the total is the caps' fixed widths plus the
        // new middle width.
        float toplamGenislik = left.sizeDelta.x + middle.sizeDelta.x + right.sizeDelta.x;

        RectTransform parentRect = GetComponent<RectTransform>();
        if (parentRect != null)
        {
            parentRect.sizeDelta = new Vector2(toplamGenislik, parentRect.sizeDelta.y);
        }

        // Sets x to otherObject's anchored x plus its width plus 20; if isWord is also set, the
        // centring below overrides this.
        if (isReposition)
        {
            float sagGenislik = otherObject.rect.width;
            float sagPozisyon = otherObject.anchoredPosition.x + sagGenislik + 20;
            parentRect.anchoredPosition = new Vector2(sagPozisyon, parentRect.anchoredPosition.y);
        }

        if (isWord)
        {
            float yeniX = (leftObj.anchoredPosition.x + rightObj.anchoredPosition.x) / 2;
            parentRect.anchoredPosition = new Vector2(yeniX, parentRect.anchoredPosition.y);
        }
    }
    
    /// <summary>
    /// Uses the same word geometry as TextWrite. With isRenkli the text comes from kelimeHeceleri
    /// instead of yazi, and the bubble is always centred between leftObj and rightObj, so both must
    /// be assigned.
    /// </summary>
    public void WordTextWrite(string yazi, bool isRenkli, bool isOzelIsim)
    {
        currentYazi = yazi.Trim();
        
        int yaziBoyutu = yazi.Length;

        textArea_txt.GetComponent<RectTransform>().sizeDelta = new Vector2(yaziBoyutu * 25, middle.sizeDelta.y);

        left.anchoredPosition = new Vector2(-32 - (15 * yaziBoyutu), 0);
        right.anchoredPosition = new Vector2(32 + (15 * yaziBoyutu), 0);
        middle.sizeDelta = new Vector2(34 + (32 * yaziBoyutu), middle.sizeDelta.y);

        // Only two or three syllables build new markup; any other count reuses whatever
        // renkliMetin held from a previous call.
        if (isRenkli)
        {
            if (kelimeHeceleri.Count == 2)
            {
                renkliMetin = "<color=red>" + kelimeHeceleri[0] + "</color>" +
                              "<color=black>" + kelimeHeceleri[1] + "</color>";
            }
            else if(kelimeHeceleri.Count == 3)
            {
                renkliMetin = "<color=red>" + kelimeHeceleri[0] + "</color>" +
                              "<color=black>" + kelimeHeceleri[1] + "</color>" +
                              "<color=red>" + kelimeHeceleri[2] + "</color>";
            }
            
            if (isOzelIsim)
            {
                // Uppercases the first letter after the first '>', which is the first syllable's
                // first letter because "color" sits before it; "<color=red>ka..." becomes
                // "<color=red>Ka...".
                bool t = false;
                
                for (int i = 0; i < renkliMetin.Length; i++)
                {
                    if (renkliMetin[i] == '>' && !t)
                    {
                        t = true;
                    }
                    else if (t && char.IsLetter(renkliMetin[i]))
                    {
                        renkliMetin = renkliMetin.Substring(0, i) + char.ToUpper(renkliMetin[i]) + renkliMetin.Substring(i + 1);
                        break;
                    }
                }
            }
            
            textArea_txt.text = renkliMetin;
        }
        else
        {
            WriteText(yazi, isOzelIsim);
        }

        float toplamGenislik = left.sizeDelta.x + middle.sizeDelta.x + right.sizeDelta.x;

        RectTransform parentRect = GetComponent<RectTransform>();
        if (parentRect != null)
        {
            parentRect.sizeDelta = new Vector2(toplamGenislik, parentRect.sizeDelta.y);
        }

        if (isReposition)
        {
            float sagGenislik = otherObject.rect.width;
            float sagPozisyon = otherObject.anchoredPosition.x + sagGenislik + 20;
            parentRect.anchoredPosition = new Vector2(sagPozisyon, parentRect.anchoredPosition.y);
        }

        float yeniX = (leftObj.anchoredPosition.x + rightObj.anchoredPosition.x) / 2;
        parentRect.anchoredPosition = new Vector2(yeniX, parentRect.anchoredPosition.y);
    }

    /// <summary>
    /// Reads index 0 when isOzelIsim is set, so the text must not be empty in that case.
    /// </summary>
    private void WriteText(string textYazi, bool isOzelIsim)
    {
        if (isOzelIsim)
        {
            textYazi = char.ToUpper(textYazi[0]) + textYazi.Substring(1);
            textArea_txt.text = textYazi;
        }
        else
        {
            textArea_txt.text = textYazi;
        }
    }
}
