/*
 * Runs a fill-in-the-blank round. GetWord shows the sentence with its "_ _ _ _" placeholder and
 * splits wordGroup into four words. The fourth word is the answer: it goes on a random button, and
 * the other three words are spread over the remaining buttons. A correct press replaces the
 * placeholder with the answer, plays the correct-answer sound and then the word clip, and raises
 * OnCTSlotFourth. A wrong press animates a mark and raises the false event. ResetAllObject clears
 * cumleText, so it must run before GetWord, not after.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;

public class CumleTamamalamaSlotFour : MonoBehaviour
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
    
    [Space(5)] 
    public GameObject trueImage;
    public int index;
    public int otherIndex;
    public int otherIndex2;
    public int otherIndex3;

    private int _choose;

    private AudioClip _trueSound;
    private AudioClip _falseSound;
    private AudioClip _wordSound;

    public AudioSource audioSource;
    public GameObject[] falseImage;
    public GameObject[] buttons;

    public static event Action OnCTSlotFourth;
    public static event Action OnCTSlotFourthFalse;

    public void GetWord ()
    {
        cumleText.SetText(cumle);

        // Splits on both commas and spaces and drops empty entries, so "a, b, c, d" gives four
        // words. An option that contains a space would become two entries.
        var temp = wordGroup.Split(new char[] {',',' '}, StringSplitOptions.RemoveEmptyEntries);

        firstWord = temp[0];
        secondWord = temp[1];
        thirdWord = temp[2];
        fourthWord = temp[3];
        

        // This gives 0 to Count-1. Only 0 to 3 are mapped, so the list needs exactly four entries.
        index = UnityEngine.Random.Range(0, buttonText.Count);

        if (index == 0)
        {
            otherIndex = 3;
            otherIndex2 = 1;
            otherIndex3 = 2;
        }
        else if (index == 1)
        {
            otherIndex = 0;
            otherIndex2 = 2;
            otherIndex3 = 3;
        }
        else if (index == 2)
        {
            otherIndex = 1;
            otherIndex2 = 3;
            otherIndex3 = 0;
        }
        else if (index == 3)
        {
            otherIndex = 1;
            otherIndex2 = 0;
            otherIndex3 = 2;
        }

        // The words go out in reverse, and index receives the answer. For example, with "red,
        // blue, green, pink" and index 2: button 2 shows "pink", button 1 "green", button 3 "blue"
        // and button 0 "red".
        buttonText[index].text = temp[3];
        buttonText[otherIndex].text = temp[2];
        buttonText[otherIndex2].text = temp[1];
        buttonText[otherIndex3].text = temp[0];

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
            // After one success, further presses on the answer button do nothing, so the clip and
            // the completion event run once per round.
            if (_choose > 0) return;
            _choose++;
            // Only the exact text "_ _ _ _" is replaced. A sentence written without it is shown
            // unchanged.
            var str = cumle.Replace("_ _ _ _",fourthWord);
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
        // Raises the event only after the full length of the word clip has passed.
        yield return new WaitForSeconds(_wordSound.length);
        OnCTSlotFourth?.Invoke();
    }
    
    void FalseChoose(int value )
    {
        audioSource.PlayOneShot(_falseSound);
        falseImage[value].SetActive(true);
        // Grows the mark to 0.4 over 0.35 s, then shrinks it to 0, and only then raises the false
        // event.
        falseImage[value].transform.DOScale(0.4f, 0.35f).OnComplete(() =>
        {
            falseImage[value].transform.DOScale(0f, 0.35f).OnComplete(() =>
            {
                OnCTSlotFourthFalse?.Invoke();
                falseImage[value].SetActive(false);
            });
        });
    }

    public void ResetAllObject()
    {
        // Also hides trueImage, which the COSlot classes never touch.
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
