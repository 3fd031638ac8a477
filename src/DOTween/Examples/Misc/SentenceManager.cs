using UnityEngine;
using TMPro;
using System.Collections;

public class SentenceManager : MonoBehaviour
{
    public TextMeshProUGUI sentenceText;
    public float delay = 0.5f;

    string sentence = "Bu bir ör-nek cüm-le-dir";
    void Start()
    {
        StartCoroutine(ShowSentence(sentence));
    }

    IEnumerator ShowSentence(string sentence)
    {
        string[] words = sentence.Split(' '); // Sentence kelimelere bölünür

        sentenceText.text = ""; // TMP yazısı temizlenir

        foreach (string word in words)
        {
            string[] chars = word.Split('-'); // Her bir kelime tireye göre parçalara ayrılır

            foreach (string c in chars)
            {
                sentenceText.text += c;
                yield return new WaitForSeconds(delay);
            }

            sentenceText.text += " "; // Kelimeler arasına boşluk eklenir
        }
    }
}
