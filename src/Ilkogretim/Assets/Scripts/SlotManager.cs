/*
 * Runs one two-syllable word puzzle: the word is split into syllables that are placed on two
 * buttons in random order, and the player must press them in word order to build the word on
 * screen. GetWord prepares a round, and LetterButton checks each press, counting correct presses
 * in _choose. A wrong press plays a mark animation, and the static events report a finished word
 * or a finished wrong-press animation to listeners. ResetAllObject must run before GetWord, since
 * it blanks the button texts that GetWord writes, and SetSounds must supply the clips before the
 * first press.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;

public class SlotManager : MonoBehaviour
{
    public List<TextMeshProUGUI> buttonText = new List<TextMeshProUGUI>();
    public bool isTwo;
    public string kelime;
    public TextMeshProUGUI wordText;
    [Space(5)]
    public string  word;
    public string firstWord, secondWord;
    [Space(5)]
    public GameObject trueImage;
    public int index;
    public int otherIndex;
    private int _choose;
    private AudioClip _trueSound;
    private AudioClip _falseSound;
    private AudioClip _wordSound;

    private AudioClip _tikSound;
    public AudioSource audioSource;

    public GameObject[] falseImage;
    public GameObject[] buttons;

    private bool _isAyniHeceler;

    public static event Action OnSlotManager;
    public static event Action OnSlotManagerFalseChoose;



    public void GetWord()
    {
        // Splitting on hyphens and spaces with empty parts removed needs at least two parts; any
        // parts after the second are ignored.
        string[] words = kelime.Split(new char[] { '-', ' ' }, StringSplitOptions.RemoveEmptyEntries);
        firstWord = words[0];
        secondWord = words[1];

        // otherIndex mirrors index, so with two buttons index 1 gives otherIndex 0. Example:
        // "ka-lem" with index 1 puts "ka" on button 1 and "lem" on button 0.
        index = UnityEngine.Random.Range(0, buttonText.Count);
        otherIndex = buttonText.Count - 1 - index;
        
        buttonText[index].text = words[0].ToLower();
        buttonText[otherIndex].text = words[1].ToLower();

        // Equal syllables cannot be told apart, so LetterButton then accepts either button in any
        // order.
        if (firstWord == secondWord)
        {
            _isAyniHeceler = true;
        }
        else
        {
            _isAyniHeceler = false;
        }
        _choose = 0;
    }

    public void SetSounds(AudioClip wordSound, AudioClip trueClip, AudioClip falseClip, AudioClip tikSound)
    {
        _wordSound = wordSound;
        _trueSound = trueClip;
        _falseSound = falseClip;
        _tikSound = tikSound;
    }

    /// <summary>
    /// value is the pressed button's position; it is compared with index, which holds the button of
    /// the next expected syllable.
    /// </summary>
    public void LetterButton(int value)
    {
        if (!_isAyniHeceler)
        {
            if (value == index)
            {
                _choose++;
                // After a correct press the expected button becomes the other one, so the second
                // syllable must come next.
                index = otherIndex;
                if (_choose == 1)
                {
                    wordText.text = firstWord;
                    buttons[value].SetActive(false);
                    audioSource.PlayOneShot(_tikSound);
                }
                else if (_choose == 2)
                {
                    // The second correct press completes the word, plays its clip after a delay
                    // and raises OnSlotManager.
                    wordText.text = firstWord + secondWord;
                    buttons[value].SetActive(false);
                    audioSource.PlayOneShot(_tikSound);
                    StartCoroutine(PlayWordSound());
                    trueImage.SetActive(true);
                    OnSlotManager?.Invoke();

                }
            }
            else
            {
                FalseChoose(value);
            }
        }
        else
        {
            if (value == index || value == otherIndex)
            {
                _choose++;
                if (_choose == 1)
                {
                    wordText.text = firstWord;
                    buttons[value].SetActive(false);
                    audioSource.PlayOneShot(_tikSound);
                }
                else if (_choose == 2)
                {
                    wordText.text = firstWord + secondWord;
                    buttons[value].SetActive(false);
                    audioSource.PlayOneShot(_tikSound);
                    StartCoroutine(PlayWordSound());
                    trueImage.SetActive(true);
                    OnSlotManager?.Invoke();
                }
            }
        }
    }

    IEnumerator PlayWordSound()
    {
        yield return new WaitForSeconds(0.75f);
        // Stop cuts off the tick clip still playing before the word clip starts.
        audioSource.Stop();
        audioSource.PlayOneShot(_wordSound);
    }

    private void FalseChoose(int value)
    {
        audioSource.PlayOneShot(_falseSound);
        falseImage[value].SetActive(true);
        // Grows the mark to 0.7 over 0.5 s, then shrinks it to 0 over 0.5 s; the event fires only
        // after both tweens, about 1 s after the press.
        falseImage[value].transform.DOScale(0.7f, 0.5f).OnComplete(() =>
        {
            falseImage[value].transform.DOScale(0f, 0.5f).OnComplete(() =>
            {
                OnSlotManagerFalseChoose?.Invoke();
                falseImage[value].SetActive(false);
            });
        });
    }

    public void ResetAllObject()
    {
        trueImage.SetActive(false);
        foreach (var item in falseImage)
        {
            item.SetActive(false);
        }

        foreach (var item in buttons)
        {
            item.SetActive(true);
        }

        wordText.text = "";
        for (int i = 0; i < buttonText.Count; i++)
        {
            buttonText[i].text = "";
        }
    }
}
