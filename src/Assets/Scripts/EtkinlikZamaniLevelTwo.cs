/*
 * Runs a first-letter activity over three rounds of three pictures. In each round the player marks
 * every picture whose word begins with the current letter, capital or small, and then submits.
 * Start calls EZIlkHarf, which loads the letter from GameManager, sets up the first triple, and
 * plays the intro audio while the mask blocks input. The button toggles fill choose and
 * _currentTrueCount, and CheckButton compares them with the _trueCount from SetSystem. Each solved
 * round advances after two seconds, and the fourth step reports LevelWin to etkinlikZamaniIki.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class EtkinlikZamaniLevelTwo : MonoBehaviour
{
    [SerializeField] private EtkinlikZamaniIki etkinlikZamaniIki;

    private LetterDataSO _currentLetterDataSo;

    public Image[] imagesOnPanel;
    public GameObject[] checkImage;

    /// <summary>
    /// Round index, starting at -1. Rounds 0, 1 and 2 use offsets 0, 3 and 6, so both lists need at
    /// least nine entries.
    /// </summary>
    private int _fixCount = -1;
    
    /// <summary>
    /// One correctness entry per marked picture. Only the contents are tested on submit, not the
    /// order.
    /// </summary>
    private List<bool> choose = new List<bool>();

    private bool _isFirst;
    private bool _isSecond;
    private bool _isThird;

    private bool _isFirst_On;
    private bool _isSecond_On;
    private bool _isThird_On;

    public List<string> level2KelimelerList = new List<string>();
    public List<Sprite> level2ResimlerList = new List<Sprite>();
    public AudioClip clip1;
    public AudioClip clip3;

    //this is true number
    private int _trueCount;
    /// <summary>
    /// _trueCount is how many of the shown words start with the letter. This field counts how many
    /// of those correct pictures are marked.
    /// </summary>
    private int _currentTrueCount;

    void Start()
    {
        EZIlkHarf();
    }

    public void EZIlkHarf()
    {
        _currentLetterDataSo =
            GameManager.instance.letterDataSo[GameManager.instance
                .GetLetter()];
        etkinlikZamaniIki.mask.SetActive(true);
        etkinlikZamaniIki.isGameStart = false;
        etkinlikZamaniIki.StartAction();
        // Pictures and flags are set before the intro starts, so they are already in place when
        // the mask lifts.
        SetImageInButtons();
        StartCoroutine(StartGame());
    }

    IEnumerator StartGame()
    {
        etkinlikZamaniIki.audioSource.PlayOneShot(clip1);
        // Waits out each clip's length, so the sounds play in sequence before input is enabled.
        yield return new WaitForSeconds(clip1.length);
        etkinlikZamaniIki.audioSource.PlayOneShot(_currentLetterDataSo.harfSes);
        yield return new WaitForSeconds(_currentLetterDataSo.harfSes.length);
        etkinlikZamaniIki.audioSource.PlayOneShot(clip3);
        yield return new WaitForSeconds(clip3.length);

        etkinlikZamaniIki.isGameStart = true;
        etkinlikZamaniIki.mask.SetActive(false);
    }

    private void SetImageInButtons()
    {
        // The fourth call (_fixCount 3) ends the level, and any later call does nothing.
        _fixCount += 1;
        if (_fixCount == 0)
        {
            SetSystem(0);
        }
        else if (_fixCount == 1)
        {
            SetSystem(3);
        }
        else if (_fixCount == 2)
        {
            SetSystem(6);
        }
        else if (_fixCount == 3)
        {
            etkinlikZamaniIki.LevelWin();
        }
    }

    private void SetSystem(int value)
    {
        _trueCount = 0;
        imagesOnPanel[0].sprite = level2ResimlerList[value];
        imagesOnPanel[1].sprite = level2ResimlerList[value + 1];
        imagesOnPanel[2].sprite = level2ResimlerList[value + 2];

        // Only the first character is compared, against the first character of both letter forms.
        // A word that contains the letter only elsewhere counts as wrong, and an empty word would
        // throw.
        if (level2KelimelerList[value][0] == _currentLetterDataSo.harf_buyuk[0] ||
            level2KelimelerList[value][0] == _currentLetterDataSo.harf_kucuk[0])
        {
            _isFirst = true;
            _trueCount++;
        }
        else
        {
            _isFirst = false;
        }
        
        if (level2KelimelerList[value+1][0] == _currentLetterDataSo.harf_buyuk[0] ||
            level2KelimelerList[value+1][0] == _currentLetterDataSo.harf_kucuk[0])
        {
            _isSecond = true;
            _trueCount++;
        }
        else
        {
            _isSecond = false;
        }
        
        if (level2KelimelerList[value+2][0] == _currentLetterDataSo.harf_buyuk[0] ||
            level2KelimelerList[value+2][0] == _currentLetterDataSo.harf_kucuk[0])
        {
            _isThird = true;
            _trueCount++;
        }
        else
        {
            _isThird = false;
        }
    }


    #region Buttons 

    public void ButtonOne()
    {
        // The first press records this picture's correctness and counts it if it is right. The
        // second press removes one equal bool and undoes the count.
        if (!_isFirst_On)
        {
            checkImage[0].SetActive(true);
            choose.Add(_isFirst);
            if (_isFirst)
            {
                _currentTrueCount++;
            }

            _isFirst_On = true;
        }
        else if (_isFirst_On)
        {
            checkImage[0].SetActive(false);
            choose.Remove(_isFirst);
            if (_isFirst)
            {
                _currentTrueCount--;
            }

            _isFirst_On = false;
        }
    }

    public void ButtonTwo()
    {
        if (!_isSecond_On)
        {
            checkImage[1].SetActive(true);
            choose.Add(_isSecond);
            if (_isSecond)
            {
                _currentTrueCount++;
            }

            _isSecond_On = true;
        }
        else
        {
            checkImage[1].SetActive(false);
            choose.Remove(_isSecond);
            if (_isSecond)
            {
                _currentTrueCount--;
            }

            _isSecond_On = false;
        }
    }

    public void ButtonThird()
    {
        if (!_isThird_On)
        {
            checkImage[2].SetActive(true);
            choose.Add(_isThird);
            if (_isThird)
            {
                _currentTrueCount++;
            }

            _isThird_On = true;
        }
        else
        {
            checkImage[2].SetActive(false);
            choose.Remove(_isThird);
            if (_isThird)
            {
                _currentTrueCount--;
            }

            _isThird_On = false;
        }
    }

    #endregion

    /// <summary>
    /// A round is solved only with at least one mark, all correct pictures marked, and no wrong one
    /// marked. With _trueCount at 1: marking that picture alone solves it. Also marking another
    /// picture adds false and fails. Marking nothing fails.
    /// </summary>
    public void CheckButton()
    {
        if (choose.Contains(true))
        {
            if (_currentTrueCount == _trueCount)
            {
                if (choose.Contains(false))
                {
                    FailChoose();
                }
                else if (!choose.Contains(false))
                {
                    SolvedPuzzle();
                }
            }
            else
            {
                FailChoose();
            }
        }
        else if (!choose.Contains(true))
        {
            FailChoose();
        }
    }

    private void FailChoose()
    {
        etkinlikZamaniIki.HealthDecrease();
        etkinlikZamaniIki.FailChoose();
        // Only the count is reset here. choose and the check marks are cleared by
        // ClearDataAfterChoose.
        _currentTrueCount = 0;
    }
    private void SolvedPuzzle()
    {
        etkinlikZamaniIki.SolvedPuzzle();
        // Invoke looks the method up by name, so a rename stops rounds from advancing. The counts
        // reset at once, while the next triple appears two seconds later.
        Invoke("SetImageInButtons", 2f);
        _trueCount = 0;
        _currentTrueCount = 0;
      
    }
    public void ClearDataAfterChoose()
    {
        choose.Clear();
        foreach (var item in checkImage)
        {
            item.SetActive(false);
        }

        _isFirst_On = false;
        _isSecond_On = false;
        _isThird_On = false;
    }

    public void ClearData()
    {
        // The next SetImageInButtons call starts again from the first triple.
        _fixCount = -1;
        ClearDataAfterChoose();
    }

    public void DeleteAllData()
    {
        // Empties both lists. Each needs nine entries again before reuse.
        level2KelimelerList.Clear();
        level2ResimlerList.Clear();
        _fixCount = -1;
    }
}
