/*
 * Reveals a two-syllable exercise: one shared private counter sends the first GetLeftLetter call
 * to the left slot and the second to the right, and ignores any later calls. Each revealed slot
 * slides down, then pulses in scale. GetLeftLetterWord shows both check marks and the joined word,
 * first part red and second black, which rises and pulses the same way.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class HeceveSozcuklerSlotIkiHece : MonoBehaviour
{
    public TextArea leftTextArea;
    public TextArea rightTextArea;
    
    [Space(5)]
    public GameObject leftObject;
    public GameObject rightObject;
    public GameObject wordObject;

    [Space(5)]
    public GameObject leftOk;
    public GameObject rightOk;

    /// <summary>
    /// Number of syllables placed so far; nothing here resets it.
    /// </summary>
    private int _letterCount;
    public TextEdit textEdit;
    public Image resim;

    private void Start()
    {
        // The image starts hidden, and nothing in this class shows it again.
        resim.enabled = false;
    }

    public void GetLeftLetter(string letter, float timer)
    {
        if (_letterCount == 0)
        {
            leftObject.SetActive(true);

            leftTextArea.yazi = letter;
            // Only the left syllable is turned red.
            leftTextArea.textArea_txt.color = Color.red;

            // Relative move, so each call shifts 30 units further down. With timer 0.4 the object
            // grows to 1.25 over 0.4 s, then shrinks back over 0.2 s.
            leftObject.transform.DOLocalMoveY(-30, 0.35f).SetRelative()
                .OnComplete(() =>
                {
                    leftObject.transform.DOScale(Vector3.one * 1.25f, timer).OnComplete(() =>
                    {
                        leftObject.transform.DOScale(Vector3.one, timer * 0.5f);
                    });
                });

            _letterCount++;
        }

        else if (_letterCount == 1)
        {
            rightObject.SetActive(true);

            rightTextArea.yazi = letter;

            rightObject.transform.DOLocalMoveY(-30, 0.35f).SetRelative()
                .OnComplete(() =>
                {
                    rightObject.transform.DOScale(Vector3.one * 1.25f, timer).OnComplete(() =>
                    {
                        rightObject.transform.DOScale(Vector3.one, timer * 0.5f);
                    });
                });

            _letterCount++;
        }
    }

    public void GetLeftLetterWord(string letter1, string letter2, float timer)
    {
        leftOk.SetActive(true);
        rightOk.SetActive(true);
        wordObject.SetActive(true);

        // Rich-text tags: letters "ba" and "na" give a red "ba" followed by a black "na".
        var word = "<color=red>" + letter1 + "</color>"
                   + "<color=black>" + letter2 + "</color>";
        
        textEdit.SetText(word);
        
        // The word moves up, the opposite way to the syllables.
        wordObject.transform.DOLocalMoveY(30, 0.35f).SetRelative()
            .OnComplete(() =>
            {
                wordObject.transform.DOScale(Vector3.one * 1.25f, timer).OnComplete(() =>
                {
                    wordObject.transform.DOScale(Vector3.one, timer * 0.5f);
                });
            });
    }
}
