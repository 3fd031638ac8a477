/*
 * Runs one round of a three-button syllable puzzle in which two buttons build a word and the third
 * is a decoy. GetWord splits `kelime` into three parts and places them on the buttons in a random
 * rotation. SetSounds must supply the clips before the first press. LetterButton then accepts
 * presses in the order the word needs. A correct finish raises OnSlotManagerLevelThree, and a
 * wrong press plays a shrinking cross before raising OnSlotManagerLevelThreeFalseChoose.
 * ResetAllObject restores the visuals for the next round.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class SlotManagerLevel3 : MonoBehaviour
{
    /// <summary>
    /// Expected to hold three parts separated by '-' or spaces: the first syllable, the second
    /// syllable and the decoy.
    /// </summary>
    public string kelime;
    public TextMeshProUGUI wordText;
    [Space(5)] public string firstWord;
    public string secondWord;
    public string falseWord;
    [Space(5)] public GameObject trueImage;
    public int index = 0;
    public int otherIndex = 0;
    public int otherIndex2 = 0;
    /// <summary>
    /// Counts correct presses in the current round; GetWord resets it to 0, but ResetAllObject does
    /// not.
    /// </summary>
    private int _choose = 0;
    private AudioClip _trueSound;
    private AudioClip _falseSound;
    private AudioClip _wordSound;
    private AudioClip _tikSound;
    public AudioSource audioSource;
    /// <summary>
    /// Indexed by the same button number as `buttons` and `buttonText`, so each button has its own
    /// cross image.
    /// </summary>
    public GameObject[] falseImage;
    public GameObject[] buttons;

    /// <summary>
    /// True when the first two parts have the same text, so either of their two buttons may be
    /// pressed first.
    /// </summary>
    private bool _isBirIkiAyni;

    public List<TextMeshProUGUI> buttonText = new List<TextMeshProUGUI>();

    public static event Action OnSlotManagerLevelThree;
    public static event Action OnSlotManagerLevelThreeFalseChoose;

    public void GetWord()
    {
        // RemoveEmptyEntries drops the empty items that repeated separators would leave, so "ab -
        // cd - ef" yields ["ab","cd","ef"]; fewer than three parts makes the indexing below throw.
        string[] splitKelimeler = kelime.Split(new char[] {'-', ' '}, StringSplitOptions.RemoveEmptyEntries);

        firstWord = splitKelimeler[0];
        secondWord = splitKelimeler[1];
        falseWord = splitKelimeler[2];

        // The int overload excludes its upper bound, so three texts give 0, 1 or 2. Each value
        // maps below to the other two numbers, so every button gets exactly one part; for example,
        // index 1 puts the first part on button 1, the second on 0 and the decoy on 2.
        index = Random.Range(0, buttonText.Count);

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

        // Button labels are lowercased, while wordText later shows the parts with their original
        // case.
        buttonText[index].text = splitKelimeler[0].ToLower();
        buttonText[otherIndex].text = splitKelimeler[1].ToLower();
        buttonText[otherIndex2].text = splitKelimeler[2].ToLower();

        if (firstWord == secondWord)
        {
            _isBirIkiAyni = true;
        }
        else
        {
            _isBirIkiAyni = false;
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

    public void LetterButton(int value)
    {
        // With distinct syllables the order is strict: first the button at `index`, then the one
        // at `otherIndex`.
        if (!_isBirIkiAyni)
        {
            if (value == index)
            {
                _choose++;
                if (_choose == 1)
                {
                    // Moves the expected button to the second syllable, so pressing the first
                    // button's position again is no longer accepted.
                    index = otherIndex;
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
                    OnSlotManagerLevelThree?.Invoke();
                    // The decoy at otherIndex2 is the only button still visible, so it is made
                    // non-interactable to stop a late press from costing a life.
                    buttons[otherIndex2].GetComponent<Button>().interactable = false;
                }
            }
            else
            {
                FalseChoose(value);
            }
        }
        else
        {
            // When both syllables read the same, either of the two buttons is accepted, and each
            // is hidden once pressed, so the second press must be the other one.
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
                    OnSlotManagerLevelThree?.Invoke();
                    buttons[otherIndex2].GetComponent<Button>().interactable = false;
                }
            }
            else
            {
                FalseChoose(value);
            }
        }
    }

    IEnumerator PlayWordSound()
    {
        // The short delay lets the tick clip start before the whole word is spoken.
        yield return new WaitForSeconds(0.1f);
        audioSource.PlayOneShot(_wordSound);
    }

    private void FalseChoose(int value)
    {
        audioSource.PlayOneShot(_falseSound);
        falseImage[value].SetActive(true);
        // The cross grows to scale 0.7 over 0.5 s, then shrinks to 0 over another 0.5 s; only then
        // is the wrong-choice event raised, about one second after the press.
        falseImage[value].transform.DOScale(0.7f, 0.5f).OnComplete(() =>
        {
            falseImage[value].transform.DOScale(0f, 0.5f).OnComplete(() =>
            {
                OnSlotManagerLevelThreeFalseChoose?.Invoke();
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

        // Interactable is restored here because completing a word disables the decoy button.
        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i].SetActive(true);
            buttons[i].GetComponent<Button>().interactable = true;
        }

        wordText.text = "";
        for (int i = 0; i < buttonText.Count; i++)
        {
            buttonText[i].text = "";
        }
    }
}
