/*
 * Runs a fill-in-the-blank round with five options. GetWord shows the sentence and splits
 * wordGroup into five words. The fifth word is the answer and goes on a random button, while the
 * other four words are spread over the remaining buttons. The first correct press puts the answer
 * into the "_ _ _ _" placeholder, plays the correct-answer sound and then the word clip, and
 * raises OnCTSlotFifth. Wrong presses animate a mark and raise OnCTSlotFifthFalse. Call
 * ResetAllObject before GetWord, because the reset blanks the sentence text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;

public class CumleTamamlamaSlotFive : MonoBehaviour
{
    public string cumle;
    public string wordGroup;
    public TextMeshProUGUI cumleText;
    public List<TextMeshProUGUI> buttonText = new List<TextMeshProUGUI>();

    [Space(5)]
    public string firstWord;
    public string secondWord;
    public string thirdWord;
    public string fourthWord;
    public string fifthWord;
    
    [Space(5)] 
    public GameObject trueImage;
    /// <summary>
    /// These button positions are private here. They are set only by GetWord, so the inspector
    /// cannot change them.
    /// </summary>
    private int index;
    private int otherIndex;
    private int otherIndex2;
    private int otherIndex3;
    private int otherIndex4;

    private int _choose;

    private AudioClip _trueSound;
    private AudioClip _falseSound;
    private AudioClip _wordSound;

    public AudioSource audioSource;
    public GameObject[] falseImage;
    public GameObject[] buttons;

    public static event Action OnCTSlotFifth;
    public static event Action OnCTSlotFifthFalse;

    public void GetWord ()
    {
        cumleText.SetText(cumle);

        // Commas and spaces both split, and empty entries are dropped. The group therefore needs
        // at least five single-word options, and only the first five are used.
        var temp = wordGroup.Split(new char[] {',',' '}, StringSplitOptions.RemoveEmptyEntries);

        firstWord = temp[0];
        secondWord = temp[1];
        thirdWord = temp[2];
        fourthWord = temp[3];
        fifthWord = temp[4];
        

        // This gives 0 to Count-1. Only 0 to 4 are mapped, so the list needs exactly five entries.
        index = UnityEngine.Random.Range(0, buttonText.Count);

        // Each case covers the four other positions, so every button gets exactly one word.
        if (index == 0)
        {
            otherIndex = 3;
            otherIndex2 = 1;
            otherIndex3 = 2;
            otherIndex4 = 4;
        } else if (index == 1)
        {
            otherIndex = 4;
            otherIndex2 = 2;
            otherIndex3 = 3;
            otherIndex4 = 0;
        } else if (index == 2)
        {
            otherIndex = 4;
            otherIndex2 = 0;
            otherIndex3 = 3;
            otherIndex4 = 1;
        } else if (index == 3)
        {
            otherIndex = 1;
            otherIndex2 = 4;
            otherIndex3 = 2;
            otherIndex4 = 0;
        } else if (index == 4)
        {
            otherIndex = 2;
            otherIndex2 = 0;
            otherIndex3 = 1;
            otherIndex4 = 3;
        }

        // Example: with index 3, button 3 shows the answer (temp[4]), button 1 shows temp[3],
        // button 4 temp[2], button 2 temp[1] and button 0 temp[0].
        buttonText[index].text = temp[4];
        buttonText[otherIndex].text = temp[3];
        buttonText[otherIndex2].text = temp[2];
        buttonText[otherIndex3].text = temp[1];
        buttonText[otherIndex4].text = temp[0];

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
            // _choose stays at 1 after success, so repeated presses on the answer button cannot
            // restart the clip or raise the event again.
            if (_choose > 0) return;
            _choose++;
            // Replaces every occurrence of the exact text "_ _ _ _". A different blank format is
            // left as it is.
            var str = cumle.Replace("_ _ _ _",fifthWord);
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
        // The 0.5 s pause lets the correct-answer sound play. Stop then clears it so the word clip
        // plays alone.
        yield return new WaitForSeconds(0.5f);
        audioSource.Stop();
        audioSource.PlayOneShot(_wordSound);
        yield return new WaitForSeconds(_wordSound.length);
        OnCTSlotFifth?.Invoke();
    }
    
    void FalseChoose(int value )
    {
        audioSource.PlayOneShot(_falseSound);
        falseImage[value].SetActive(true);
        // The mark scales up to 0.4 and back down to 0, taking 0.35 s each way. It is deactivated
        // only after the false event fires.
        falseImage[value].transform.DOScale(0.4f, 0.35f).OnComplete(() =>
        {
            falseImage[value].transform.DOScale(0f, 0.35f).OnComplete(() =>
            {
                OnCTSlotFifthFalse?.Invoke();
                falseImage[value].SetActive(false);
            });
        });
    }

    public void ResetAllObject()
    {
        // Hides trueImage along with the marks, shows all buttons again, and blanks every text
        // field.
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
