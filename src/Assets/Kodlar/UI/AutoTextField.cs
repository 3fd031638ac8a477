/*
 * Spreads typed keyboard text across a row of TextMeshPro fields. Update sends each typed
 * character to adding, deleting or moving on. textContents holds the text, and UpdateTextFields
 * copies it into every field. A character that makes the current field wider than its rect is
 * carried into the next field, and backspace on an empty field steps back one field.
 */
using UnityEngine;
using TMPro;

public class AutoTextField : MonoBehaviour
{
    public TextMeshProUGUI[] textFields;       // Metin alanları (TextMeshProUGUI)
    private int currentFieldIndex = 0;         // Mevcut metin alanının indeksi
    /// <summary>
    /// Holds one string per field, at the same indexes as textFields; entries start as null, which
    /// += treats as empty.
    /// </summary>
    private string[] textContents;             // Metin alanlarındaki metinleri tutan dizi

    private void Start()
    {
        textContents = new string[textFields.Length];
        SelectField(0);                        // İlk metin alanını seç
    }

    private void Update()
    {
        if (Input.anyKeyDown)
        {
            string input = Input.inputString;

            foreach (char c in input)
            {
                if (c == '\b') // Backspace tuşu basılı tutulduğunda sil
                {
                    RemoveLastCharacter();
                }
                else if (c == '\n' || c == '\r') // Yeni satıra geç
                {
                    MoveToNextField();
                }
                else
                {
                    AddCharacter(c.ToString());
                }
            }
        }
    }

    private void AddCharacter(string s)
    {
        if (currentFieldIndex < textFields.Length)
        {
            textContents[currentFieldIndex] += s;

            // The loop re-checks whichever field is current, so after a move it also checks that
            // the carried character fits in the new field. Example: field 0 holds "abc" and fits
            // three characters; typing "d" gives "abcd", which fails, so "d" is cut off, the index
            // moves to 1 and "d" is appended to field 1.
            while (!CanFitInTextField(textContents[currentFieldIndex], textFields[currentFieldIndex]))
            {
                if (currentFieldIndex < textFields.Length - 1) // Eğer sıradaki metin alanı varsa
                {
                    string lastChar = textContents[currentFieldIndex].Substring(textContents[currentFieldIndex].Length - 1, 1);
                    textContents[currentFieldIndex] = textContents[currentFieldIndex].Substring(0, textContents[currentFieldIndex].Length - 1);
                    MoveToNextField();
                    textContents[currentFieldIndex] += lastChar;
                }
                else // Son metin alanındayız, metin alanını doldur ve yazmayı durdur
                {
                    // On the last field the overflowing character is dropped, so typing has no
                    // further effect until something is deleted.
                    textContents[currentFieldIndex] = textContents[currentFieldIndex].Substring(0, textContents[currentFieldIndex].Length - 1);
                    break;
                }
            }

            UpdateTextFields();
        }
    }

    private void RemoveLastCharacter()
    {
        if (!string.IsNullOrEmpty(textContents[currentFieldIndex]))
        {
            textContents[currentFieldIndex] = textContents[currentFieldIndex].Substring(0, textContents[currentFieldIndex].Length - 1);
        }
        else if (currentFieldIndex > 0) // Eğer mevcut metin alanı boş ise, önceki metin alanına geç
        {
            // Backspace on an empty field moves back one field and deletes that field's last
            // character in the same press.
            currentFieldIndex--;
            if (!string.IsNullOrEmpty(textContents[currentFieldIndex]))
            {
                textContents[currentFieldIndex] = textContents[currentFieldIndex].Substring(0, textContents[currentFieldIndex].Length - 1);
            }
        }

        UpdateTextFields();
    }

    private void MoveToNextField()
    {
        if (currentFieldIndex < textFields.Length - 1)
        {
            currentFieldIndex++;
            SelectField(currentFieldIndex);
        }
    }

    private void SelectField(int index)
    {
        currentFieldIndex = index;
    }

    private void UpdateTextFields()
    {
        for (int i = 0; i < textFields.Length; i++)
        {
            textFields[i].text = textContents[i];
        }
    }

    private bool CanFitInTextField(string text, TextMeshProUGUI textField)
    {
        // Measuring writes the candidate text into the live field; UpdateTextFields afterwards
        // restores every field from textContents.
        textField.text = text;
        textField.ForceMeshUpdate(); // Metin boyutunu güncelle
        // Only width is compared, so each field is treated as a single line and its height is
        // never checked.
        return textField.textBounds.size.x <= textField.rectTransform.rect.width;
    }
}
