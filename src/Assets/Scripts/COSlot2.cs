/*
 * Runs a word-ordering round for a four-word sentence. GetWord splits the sentence, places its
 * words on four buttons in a random arrangement, resets the counter, and then records whether the
 * second and third words are identical. LetterButton takes one of two paths. With distinct words,
 * the presses must follow a fixed chain of button indices. When the second and third words are
 * identical, either of the two matching buttons is accepted for both of those steps. Completing
 * the sentence plays its clip and then raises OnCOSlotTwo, while a wrong press animates a mark and
 * raises OnCOSlotTwoFalse.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;

public class COSlot2 : MonoBehaviour
{
    /// <summary>
    /// This is split on spaces and needs at least four words. Only the first four are used.
    /// </summary>
    public string cumle;
    public string wordGroup;
    public TextMeshProUGUI cumleText;
    public List<TextMeshProUGUI> buttonText = new List<TextMeshProUGUI>();

    [Space(5)]
    public string firstWord;
    public string secondWord;
    public string thirdWord;
    public string fourthWord;

    [Space(5)] 
    public GameObject trueImage;
    public int index;
    public int otherIndex;
    public int otherIndex2;
    public int otherIndex3;

    private int _choose;

    private AudioClip _trueSound;
    private AudioClip _falseSound;
    private AudioClip _cumleSound;

    public AudioSource audioSource;
    public GameObject[] falseImage;
    public GameObject[] buttons;

    public static event Action OnCOSlotTwo;
    public static event Action OnCOSlotTwoFalse;

    /// <summary>
    /// True when the second and third words are the same text. In that case two buttons look
    /// identical, and the strict index chain would wrongly reject the duplicate that was not
    /// expected.
    /// </summary>
    private bool _isIkiEsitUc;
        
    public void GetWord()
    {
        ResetAllObject();

        string[] temp = cumle.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

        firstWord = temp[0];
        secondWord = temp[1];
        thirdWord = temp[2];
        fourthWord = temp[3];


        // This gives 0 to Count-1. Only 0 to 3 are mapped below, so the list needs exactly four
        // entries.
        index = UnityEngine.Random.Range(0, buttonText.Count);

        // Each case spreads the remaining three words over the other three buttons, so every
        // button gets one word. For example, with index 2, button 3 gets the second word, button 0
        // the third and button 1 the fourth.
        if (index == 0)
        {
            otherIndex = 2;
            otherIndex2 = 1;
            otherIndex3 = 3;
        }
        else if (index == 1)
        {
            otherIndex = 0;
            otherIndex2 = 3;
            otherIndex3 = 2;
        }
        else if (index == 2)
        {
            otherIndex = 3;
            otherIndex2 = 0;
            otherIndex3 = 1;
        }
        else if (index == 3)
        {
            otherIndex = 0;
            otherIndex2 = 2;
            otherIndex3 = 1;
        }
        
        buttonText[index].text = firstWord;
        buttonText[otherIndex].text = secondWord;
        buttonText[otherIndex2].text = thirdWord;
        buttonText[otherIndex3].text = fourthWord;

        _choose = 0;
        // This must run after the words are assigned, because it compares this round's second and
        // third words.
        CheckEquality();
    }

    private void CheckEquality()
    {
        if (secondWord == thirdWord)
        {
            _isIkiEsitUc = true;
        }
        else
        {
            _isIkiEsitUc = false;
        }
    }
    
    
    public void SetSounds(AudioClip cumleSound,AudioClip trueClip, AudioClip falseClip)
    {
        _cumleSound = cumleSound;
        _trueSound = trueClip;
        _falseSound = falseClip;
    }

    public void LetterButton(int value)
    {
        // On the strict path, index names the single button holding the next word. After picks
        // one, two and three it moves to otherIndex, then otherIndex2, then otherIndex3.
        if (!_isIkiEsitUc)
        {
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
                    index = otherIndex3;
                    var message = firstWord + " " + secondWord + " " + thirdWord;
                    cumleText.SetText(message);
                    buttons[value].SetActive(false);
                    audioSource.PlayOneShot(_trueSound);
                }
                else if (_choose == 4)
                {
                    var message = firstWord + " " + secondWord + " " + thirdWord + " " + fourthWord;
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
        else if (_isIkiEsitUc)
        {
            // Example: for "a very very big" with index 2, press button 2 ("a"), then buttons 3
            // and 0 in either order, then the last button ("big").
            if (_choose == 0)
            {
                // The first word is still checked against index. index is not moved on in this
                // branch, because the later steps test otherIndex and otherIndex2 directly.
                if (value == index)
                {
                    _choose++;
                    audioSource.PlayOneShot(_trueSound);
                    
                    if (_choose == 1)
                    {
                        cumleText.SetText(firstWord);
                        buttons[value].SetActive(false);
                        audioSource.PlayOneShot(_trueSound);
                    }
                }
                else
                {
                    FalseChoose(value);
                }
            }
            else if(_choose == 1 || _choose == 2)
            {
                // A press on either duplicate button counts for both the second and third steps.
                // Each matched button is deactivated, so the second accepted press lands on the
                // other duplicate.
                if (value == otherIndex || value == otherIndex2)
                {
                    _choose++;
                    audioSource.PlayOneShot(_trueSound);
                    
                    if (_choose == 2)
                    {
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
                    }
                }
                else
                {
                    FalseChoose(value);
                }
            }
            else if (_choose == 3)
            {
                // No index is checked here. The three buttons already matched have been
                // deactivated, which leaves the fourth-word button as the remaining one.
                _choose++;
                
                audioSource.PlayOneShot(_trueSound);
                var message = firstWord + " " + secondWord + " " + thirdWord + " " + fourthWord;
                cumleText.SetText(message);
                buttons[value].SetActive(false);
                audioSource.PlayOneShot(_trueSound);
                StartCoroutine(PlayWordSound());
            }
        }
    }

    IEnumerator PlayWordSound()
    {
        // Waits 0.5 s so the correct-answer sound is heard, then stops it before the sentence clip
        // plays.
        yield return new WaitForSeconds(0.5f);
        audioSource.Stop();
        audioSource.PlayOneShot(_cumleSound);
        yield return new WaitForSeconds(_cumleSound.length);
        OnCOSlotTwo?.Invoke();
    }

    void FalseChoose(int value)
    {
        audioSource.PlayOneShot(_falseSound);
        falseImage[value].SetActive(true);
        // Grows the mark to 0.4 and shrinks it back to 0, each over 0.35 s. The false event fires
        // only after the shrink ends.
        falseImage[value].transform.DOScale(0.4f, 0.35f).OnComplete(() =>
        {
            falseImage[value].transform.DOScale(0f, 0.35f).OnComplete(() =>
            {
                OnCOSlotTwoFalse?.Invoke();
                falseImage[value].SetActive(false);
            });
        });
    }

    public void ResetAllObject()
    {
        // Restores the buttons and clears all text and marks. _isIkiEsitUc is left as it is,
        // because GetWord sets it again each round.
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
