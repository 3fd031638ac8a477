/*
 * Runs a word-ordering round for a three-word sentence. GetWord splits the sentence, places its
 * words on three buttons in a random arrangement, and resets the pick counter. LetterButton then
 * accepts presses only in sentence order and adds one word to the shown sentence for each correct
 * pick. A wrong press shows a mark that grows and shrinks, then raises the false event. After the
 * third word, PlayWordSound plays the sentence clip and then raises the completion event.
 * SetSounds supplies the clips that these steps play.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;

public class COSlot1 : MonoBehaviour
{
    /// <summary>
    /// This is the sentence source. It is split on spaces, so it needs at least three words, and
    /// only the first three are used.
    /// </summary>
    public string cumle;
    public string wordGroup;
    public TextMeshProUGUI cumleText;
    public List<TextMeshProUGUI> buttonText = new List<TextMeshProUGUI>();

    [Space(5)]
    public string firstWord;
    public string secondWord;
    public string thirdWord;

    [Space(5)] 
    public GameObject trueImage;
    public int index;
    public int otherIndex;
    public int otherIndex2;

    /// <summary>
    /// Counts the correct picks made this round. GetWord sets it back to zero.
    /// </summary>
    private int _choose;

    private AudioClip _trueSound;
    private AudioClip _falseSound;
    private AudioClip _cumleSound;

    public AudioSource audioSource;
    public GameObject[] falseImage;
    public GameObject[] buttons;

    /// <summary>
    /// The event is static, so one subscription hears every instance of this class, with no sign of
    /// which one finished.
    /// </summary>
    public static event Action OnCOSlotOne;
    public static event Action OnCOSlotOneFalse;

    public void GetWord()
    {
        ResetAllObject();

        string[] temp = cumle.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

        firstWord = temp[0];
        secondWord = temp[1];
        thirdWord = temp[2];
        
        // Random.Range with ints excludes the upper bound, so this gives 0 to Count-1. Only 0, 1
        // and 2 have a mapping below, so the list needs exactly three entries.
        index = UnityEngine.Random.Range(0, buttonText.Count);

        // Each case assigns the two remaining positions, so the three buttons get distinct words.
        // For example, with "we read books" and index 1, button 1 shows "we", button 0 shows
        // "read" and button 2 shows "books".
        if (index == 0)
        {
            otherIndex = 2;
            otherIndex2 = 1;
        }
        else if (index == 1)
        {
            otherIndex = 0;
            otherIndex2 = 2;
        }
        else if (index == 2)
        {
            otherIndex = 1;
            otherIndex2 = 0;
        }

        buttonText[index].text = firstWord;
        buttonText[otherIndex].text = secondWord;
        buttonText[otherIndex2].text = thirdWord;

        _choose = 0;
    }

    public void SetSounds(AudioClip cumleSound,AudioClip trueClip, AudioClip falseClip)
    {
        _cumleSound = cumleSound;
        _trueSound = trueClip;
        _falseSound = falseClip;
    }

    public void LetterButton(int value)
    {
        // index always holds the button with the next word needed, and each correct pick moves it
        // on. In the example, pressing 1, then 0, then 2 shows "we", then "we read", then the
        // whole sentence.
        if (value == index)
        {
            _choose++;
            audioSource.PlayOneShot(_trueSound);

            if (_choose == 1)
            {
                index = otherIndex;
                cumleText.SetText(firstWord);
                buttons[value].SetActive(false);
                audioSource.PlayOneShot(_trueSound);
            }
            else if (_choose == 2)
            {
                index = otherIndex2;
                var message = firstWord + " " + secondWord;
                cumleText.SetText(message);
                buttons[value].SetActive(false);
                audioSource.PlayOneShot(_trueSound);
            }
            else if (_choose == 3)
            {
                var message = firstWord + " " + secondWord + " " + thirdWord;
                cumleText.SetText(message);
                buttons[value].SetActive(false);
                audioSource.PlayOneShot(_trueSound);
                StartCoroutine(PlayWordSound());
            }
        }
        else
        {
            FalseChoose(value);
        }
    }

    IEnumerator PlayWordSound()
    {
        // The pause lets the correct-answer sound be heard. Stop then cuts off any one-shots still
        // playing before the sentence clip starts.
        yield return new WaitForSeconds(0.5f);
        audioSource.Stop();
        audioSource.PlayOneShot(_cumleSound);
        yield return new WaitForSeconds(_cumleSound.length);
        OnCOSlotOne?.Invoke();
    }

    void FalseChoose(int value)
    {
        audioSource.PlayOneShot(_falseSound);
        falseImage[value].SetActive(true);
        // Grows the mark to 0.4 over 0.35 s and shrinks it to 0 over the same time. Only then does
        // it raise the false event and hide the mark.
        falseImage[value].transform.DOScale(0.4f, 0.35f).OnComplete(() =>
        {
            falseImage[value].transform.DOScale(0f, 0.35f).OnComplete(() =>
            {
                OnCOSlotOneFalse?.Invoke();
                falseImage[value].SetActive(false);
            });
        });
    }

    public void ResetAllObject()
    {
        // Clears the marks, shows again the buttons hidden by correct picks, and blanks all text.
        // GetWord calls this first.
        foreach (GameObject child in falseImage)
        {
            child.SetActive(false);
        }

        foreach (GameObject child in buttons)
        {
            child.SetActive(true);
        }
        
        cumleText.SetText("");

        for (int i = 0; i < buttonText.Count; i++)
        {
            buttonText[i].SetText("");
        }
    }
}
