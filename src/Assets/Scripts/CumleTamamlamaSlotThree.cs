/*
 * Runs a fill-in-the-blank round with three options. GetWord shows the sentence, splits wordGroup
 * into three words, and places the third word (the answer) on a random button. The other two words
 * go on the remaining buttons. The first correct press replaces "_ _ _ _" with the answer, plays
 * the correct-answer sound and then the word clip, and raises OnCTSlotThree. A wrong press
 * animates a mark and raises OnCTSlotThreeFalse. ResetAllObject must come before GetWord, because
 * it blanks the sentence.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;

public class CumleTamamlamaSlotThree : MonoBehaviour
{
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

    private int _choose;

    private AudioClip _trueSound;
    private AudioClip _falseSound;
    private AudioClip _wordSound;

    public AudioSource audioSource;
    public GameObject[] falseImage;
    public GameObject[] buttons;

    public static event Action OnCTSlotThree;
    public static event Action OnCTSlotThreeFalse;

    public void GetWord ()
    {
        cumleText.SetText(cumle);

        // Splits on commas and spaces, skipping empty entries. At least three single-word options
        // are needed.
        var temp = wordGroup.Split(new char[] {',',' '}, StringSplitOptions.RemoveEmptyEntries);

        firstWord = temp[0];
        secondWord = temp[1];
        thirdWord = temp[2];
        

        // This gives 0 to Count-1. Only 0 to 2 are mapped, so the list needs exactly three
        // entries.
        index = UnityEngine.Random.Range(0, buttonText.Count);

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

        // Example: with "cat, dog, bird" and index 0, button 0 shows "bird", button 2 shows "dog"
        // and button 1 shows "cat".
        buttonText[index].text = temp[2];
        buttonText[otherIndex].text = temp[1];
        buttonText[otherIndex2].text = temp[0];

        _choose = 0;
    }

    public void SetSounds(AudioClip wordSound,AudioClip trueClip, AudioClip falseClip)
    {
        _wordSound = wordSound;
        _trueSound = trueClip;
        _falseSound = falseClip;
    }

    public void LetterButton(int value)
    {
        if (value == index)
        {
            // The guard keeps the clip and the completion event to a single run per round.
            if (_choose > 0) return;
            _choose++;
            // Only the exact text "_ _ _ _" is filled.
            var str = cumle.Replace("_ _ _ _",thirdWord);
            cumleText.SetText(str);
            audioSource.PlayOneShot(_trueSound);
            StartCoroutine(PlayWordSound());
        }
        else
        {
            FalseChoose(value);
        }
    }

    IEnumerator PlayWordSound()
    {
        yield return new WaitForSeconds(0.5f);
        audioSource.Stop();
        audioSource.PlayOneShot(_wordSound);
        // Waits the full length of the clip, so listeners hear the word before the event fires.
        yield return new WaitForSeconds(_wordSound.length);
        OnCTSlotThree?.Invoke();
    }
    
    void FalseChoose(int value )
    {
        audioSource.PlayOneShot(_falseSound);
        falseImage[value].SetActive(true);
        // Grows the mark to 0.4 and shrinks it to 0, each over 0.35 s, and only then raises the
        // false event.
        falseImage[value].transform.DOScale(0.4f, 0.35f).OnComplete(() =>
        {
            falseImage[value].transform.DOScale(0f, 0.35f).OnComplete(() =>
            {
                OnCTSlotThreeFalse?.Invoke();
                falseImage[value].SetActive(false);
            });
        });
    }

    public void ResetAllObject()
    {
        // Hides trueImage and the marks, shows the buttons again, and clears all text.
        trueImage.SetActive(false);
        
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
