/*
 * Runs one round of a three-syllable word puzzle in which all three buttons must be pressed in the
 * word's order. GetWord splits `kelime`, scatters the syllables over the buttons and notes which
 * syllables repeat. LetterButton follows one of four matching paths chosen by those repeats.
 * SetSounds must be called before play. Completion raises OnSlotManagerLevelTwo, and a wrong press
 * raises OnSlotManagerLevelTwoFalseChoose once the cross animation ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;
using Random = UnityEngine.Random;

public class SlotManagerLevelTwo : MonoBehaviour
{
    /// <summary>
    /// Expected to hold three syllables separated by '-' or spaces.
    /// </summary>
    public string kelime;
    public TextMeshProUGUI wordText;
    [Space(5)] public string firstWord;
    public string secondWord;
    public string thirdWord;
    [Space(5)] public GameObject trueImage;
    public int index = 0;
    public int otherIndex = 0;
    public int otherIndex2 = 0;
    /// <summary>
    /// Number of syllables placed so far in this round, from 0 up to 3.
    /// </summary>
    private int _choose = 0;
    private AudioClip _trueSound;
    private AudioClip _falseSound;
    private AudioClip _wordSound;
    private AudioClip _tikSound;
    public AudioSource audioSource;
    public GameObject[] falseImage;
    public GameObject[] buttons;

    /// <summary>
    /// At most one of these three flags is set, and each names which pair of syllables has equal
    /// text.
    /// </summary>
    private bool _isBirIkiAyni;
    private bool _isBirUcAyni;
    private bool _isIkiUcAyni;

    public List<TextMeshProUGUI> buttonText = new List<TextMeshProUGUI>();

    public static event Action OnSlotManagerLevelTwo;
    public static event Action OnSlotManagerLevelTwoFalseChoose;

    public void GetWord()
    {
        string[] splitKelimeler = kelime.Split(new char[] {'-', ' '}, StringSplitOptions.RemoveEmptyEntries);

        firstWord = splitKelimeler[0];
        secondWord = splitKelimeler[1];
        thirdWord = splitKelimeler[2];

        // The rotation below gives each of buttons 0, 1 and 2 one syllable: the first syllable
        // lands on `index`, the second on `otherIndex` and the third on `otherIndex2`.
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

        buttonText[index].text = splitKelimeler[0].ToLower();
        buttonText[otherIndex].text = splitKelimeler[1].ToLower();
        buttonText[otherIndex2].text = splitKelimeler[2].ToLower();

        // The flags are cleared first so a previous word cannot leak in. When all three syllables
        // are equal, no flag is set and the strict-order path is used; for example, "ab-ab-cd"
        // sets only _isBirIkiAyni.
        _isBirIkiAyni = _isBirUcAyni = _isIkiUcAyni = false;
        if (firstWord == secondWord && firstWord != thirdWord)
        {
            _isBirIkiAyni = true;
        }
        else if (firstWord == thirdWord && firstWord != secondWord)
        {
            _isBirUcAyni = true;
        }
        else if (secondWord == thirdWord && firstWord != thirdWord)
        {
            _isIkiUcAyni = true;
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
        // No repeats: `index` advances from the first to the second to the third syllable's
        // button, and each accepted button is hidden.
        if (!_isBirIkiAyni && !_isBirUcAyni && !_isIkiUcAyni)
        {
            if (value == index)
            {
                _choose++;
                if (_choose == 1)
                {
                    index = otherIndex;
                    wordText.text = firstWord;
                    buttons[value].SetActive(false);
                    audioSource.PlayOneShot(_tikSound);
                }
                else if (_choose == 2)
                {
                    index = otherIndex2;
                    wordText.text = firstWord + secondWord;
                    buttons[value].SetActive(false);
                    audioSource.PlayOneShot(_tikSound);
                }
                else if (_choose == 3)
                {
                    wordText.text = firstWord + secondWord + thirdWord;
                    buttons[value].SetActive(false);
                    audioSource.PlayOneShot(_tikSound);
                    StartCoroutine(PlayWordSound());
                    trueImage.SetActive(true);
                    OnSlotManagerLevelTwo?.Invoke();
                }
            }
            else
            {
                FalseChoose(value);
            }
        }
        else if (_isBirIkiAyni && !_isBirUcAyni && !_isIkiUcAyni)
        {
            // The first two presses may be either of the two equal buttons in any order; at the
            // second press `index` jumps to the third syllable's button, which is then the only
            // one accepted.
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
                    index = otherIndex2;
                    wordText.text = firstWord + secondWord;
                    buttons[value].SetActive(false);
                    audioSource.PlayOneShot(_tikSound);
                }
                else if (_choose == 3)
                {
                    wordText.text = firstWord + secondWord + thirdWord;
                    buttons[value].SetActive(false);
                    audioSource.PlayOneShot(_tikSound);
                    StartCoroutine(PlayWordSound());
                    trueImage.SetActive(true);
                    OnSlotManagerLevelTwo?.Invoke();
                }
            }
            else
            {
                FalseChoose(value);
            }
        }
        else if (!_isBirIkiAyni && _isBirUcAyni && !_isIkiUcAyni)
        {
            // For the first press, either the first or the third syllable's button is accepted,
            // since both show the same text. After that `index` moves to the second syllable's
            // button, which must come next.
            if (_choose == 0 || _choose == 1)
            {
                if (value == index || (_choose == 0 && value == otherIndex2))
                {
                    _choose++;
                    if (_choose == 1)
                    {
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
                    }
                }
                else
                {
                    FalseChoose(value);
                }
            }
            else
            {
                // At the third press only one button is still visible and it shows the repeated
                // syllable, so the press is accepted without checking which button it was.
                _choose++;

                if (_choose == 3)
                {
                    wordText.text = firstWord + secondWord + thirdWord;
                    buttons[value].SetActive(false);
                    audioSource.PlayOneShot(_tikSound);
                    StartCoroutine(PlayWordSound());
                    trueImage.SetActive(true);
                    OnSlotManagerLevelTwo?.Invoke();
                }
            }
        }
        else if (!_isBirIkiAyni && !_isBirUcAyni && _isIkiUcAyni)
        {
            // `tempValue` keeps the button actually pressed. At the third press `value` is
            // replaced with `otherIndex` so the test below passes, and tempValue is used to hide
            // the real button.
            int tempValue = value;
            if (_choose == 2)
            {
                value = otherIndex;
            }

            // The first press must be the first syllable. After that, either of the two equal
            // buttons counts as the second and then the third syllable.
            if ((_choose == 0 && value == index) || (_choose > 0 && (value == otherIndex || value == otherIndex2)))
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
                    index = otherIndex2;
                    wordText.text = firstWord + secondWord;
                    buttons[value].SetActive(false);
                    audioSource.PlayOneShot(_tikSound);
                }
                else if (_choose == 3)
                {
                    wordText.text = firstWord + secondWord + thirdWord;
                    buttons[tempValue].SetActive(false);
                    audioSource.PlayOneShot(_tikSound);
                    StartCoroutine(PlayWordSound());
                    trueImage.SetActive(true);
                    OnSlotManagerLevelTwo?.Invoke();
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
        // Waits half a second, then stops whatever this shared source is playing so the word clip
        // is heard alone.
        yield return new WaitForSeconds(0.5f);
        audioSource.Stop();
        audioSource.PlayOneShot(_wordSound);
    }

    private void FalseChoose(int value)
    {
        audioSource.PlayOneShot(_falseSound);
        falseImage[value].SetActive(true);
        // Same two-step cross animation as in the two-syllable level: grow to 0.7, then shrink to
        // 0, each over 0.5 s, with the event raised at the end.
        falseImage[value].transform.DOScale(0.7f, 0.5f).OnComplete(() =>
        {
            falseImage[value].transform.DOScale(0f, 0.5f).OnComplete(() =>
            {
                OnSlotManagerLevelTwoFalseChoose?.Invoke();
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

        // Only reactivation is needed, because this level hides buttons but never makes them
        // non-interactable.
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
