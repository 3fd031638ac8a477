/*
 * Runs an addition quiz: each question shows two random addends, and the answer buttons hold the
 * sum and distinct wrong values in random positions. StartGame builds a question and keeps the
 * buttons disabled while the opening clip plays. CheckAnswer parses the chosen button's text. A
 * right or a wrong answer both lead through DelayNewQuestions to a fresh question, with the
 * buttons disabled until it appears.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

public class ToplamaIslemi : MonoBehaviour
{

    public static ToplamaIslemi instance;
    /// <summary>
    /// Exclusive upper bound for the first addend and for the wrong answers.
    /// </summary>
    public int maxToplam = 20;
    public GameObject dogruEffect, yanlisEffect;
    public TextMeshProUGUI questionText; // Soru texti
    public TextMeshProUGUI[] answerTexts; // Cevap textleri
    private int correctAnswer; // Doğru cevap
    private List<int> wrongAnswers = new List<int>(); // Yanlış cevaplar listesi
    public Button[] buttons;
    private int _num1;
    private int _num2;

    public AudioSource audioSource;
    public AudioClip baslangicSesi;
    public AudioClip aferinSes;
    public AudioClip tekrarDeneSes;


    private void Awake()
    {
        instance = this;
    }

    void Start()
    {
        if (PlayerPrefs.GetInt("Ses") == 0)
        {
            audioSource.mute = false;
        }
        else if (PlayerPrefs.GetInt("Ses") == 1)
        {
            audioSource.mute = true;
        }

        StartGame(); // Oyunu başlat
    }


    public void StartGame()
    {
        GenerateQuestion(); // İlk soruyu rastgele oluştur
        audioSource.PlayOneShot(baslangicSesi);
        StartCoroutine(EnabledButtons());
    }

    IEnumerator EnabledButtons()
    {
        foreach (var item in buttons)
        {
            // Setting enabled on each Button component stops clicks while the buttons stay
            // visible.
            item.enabled = false;
        }

        yield return new WaitForSeconds(baslangicSesi.length);
        foreach (var item in buttons)
        {
            item.enabled = true;
        }
    }

    void GenerateQuestion()
    {
        // Example with maxToplam 20: _num1 = 7 gives _num2 in 1..12, so the sum is at most 19.
        _num1 = Random.Range(1, maxToplam); // Rasgele bir sayı üret
        _num2 = Random.Range(1, maxToplam - _num1); // Toplanacak ikinci rasgele sayı
        correctAnswer = _num1 + _num2; // Doğru cevap

        wrongAnswers.Clear(); // Eski yanlış cevapları sıfırla

        // Yanlış cevapları olştur
        while (wrongAnswers.Count < answerTexts.Length - 1)
        {
            // The loop ends only after it has drawn answerTexts.Length - 1 distinct values from
            // 1..maxToplam - 1, none equal to correctAnswer, so at least that many such values
            // must exist.
            int wrongAnswer = Random.Range(1, maxToplam);
            if (wrongAnswer != correctAnswer && !wrongAnswers.Contains(wrongAnswer))
            {
                wrongAnswers.Add(wrongAnswer);
            }
        }

        // Yanlış cevapları karıştır
        ShuffleAnswers();

        questionText.text = _num1 + " + " + _num2 + " = ?";// Soru textini güncelle

        // randomIndex is the slot for the correct answer; the loop below fills every other slot
        // from wrongAnswers, and w never runs past its Length - 1 entries.
        int randomIndex = Random.Range(0, answerTexts.Length); // Cevap textlerine rastgele sayı seçimi yap

        for (int i = 0, w = 0; i < answerTexts.Length; i++) // Yanlış cevapları cevap textlerine yerleştir
        {
            if (i == randomIndex)
            {
                continue;
            }
            answerTexts[i].text = wrongAnswers[w++].ToString();
        }

        answerTexts[randomIndex].text = correctAnswer.ToString(); // Doğru cevabı rastgele bir cevap textine yerleştir
    }

    void ShuffleAnswers()
    {
        // Wrong cevapları karıştırma işlemi
        for (int i = 0; i < wrongAnswers.Count; i++)
        {
            int temp = wrongAnswers[i];
            // Swapping each position with a random one at or after it shuffles the list in a
            // single pass.
            int randomIndex = Random.Range(i, wrongAnswers.Count);
            wrongAnswers[i] = wrongAnswers[randomIndex];
            wrongAnswers[randomIndex] = temp;
        }
    }

    public void CheckAnswer(TextMeshProUGUI chosenAnswerText)
    {
        // int.Parse reads the number back from the button's text, so the answer texts must hold
        // plain integers.
        int chosenAnswer = int.Parse(chosenAnswerText.text);

        // Seçilen cevabın doğruluğunu kontrol et
        if (chosenAnswer == correctAnswer)
        {
            // The question line is rewritten with the sum before the effect is shown.
            questionText.text = _num1 + " + " + _num2 + " = " + correctAnswer;
            StartCoroutine(DogruCevap());
        }
        else
        {
            YanlisCevap();
        }
    }

    IEnumerator DogruCevap()
    {
        foreach (var item in buttons)
        {
            item.enabled = false;
        }
        audioSource.PlayOneShot(aferinSes);
        dogruEffect.SetActive(true);
        // Total delay before the next question is 0.75 s here plus 2 s in DelayNewQuestions.
        yield return new WaitForSeconds(0.75f);
        StartCoroutine(DelayNewQuestions(dogruEffect));
    }

    void YanlisCevap()
    {
        foreach (var item in buttons)
        {
            item.enabled = false;
        }
        audioSource.PlayOneShot(tekrarDeneSes);
        yanlisEffect.SetActive(true);
        // The wrong effect grows from zero to its current scale over 0.75 s; a new question
        // follows even after a wrong answer.
        yanlisEffect.transform.DOScale(Vector3.zero,0.75f).From().OnComplete(() =>
        {
            StartCoroutine(DelayNewQuestions(yanlisEffect));
        });

    }

    IEnumerator DelayNewQuestions(GameObject effect)
    {
        // After 2 s the effect is hidden and the next question is generated, and only then are the
        // buttons re-enabled.
        yield return new WaitForSeconds(2f);
        effect.SetActive(false);
        GenerateQuestion();
        foreach (var item in buttons)
        {
            item.enabled = true;
        }
    }

    public void GetScene(int id)
    {
        // id is a scene build index.
        SceneManager.LoadScene(id);
    }

}
