/*
 * Runs a letter-recognition activity over three rounds of three pictures. In each round the player
 * marks every picture whose word contains the current letter, in capital or small form, and then
 * submits. Start does nothing, so EZHarfIcindeMi must be called first. It loads the letter from
 * GameManager, plays the intro audio while the panel mask is up, and shows the first triple. The
 * button toggles fill choose and _currentTrueCount, and CheckButton compares them with the
 * _trueCount that SetSystem worked out. A solved round advances after two seconds, and the fourth
 * step reports LevelWin to etkinlikZamaniPanel.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class EtkinlikZamaniLevelOne : MonoBehaviour
{
    public EtkinlikZamaniPanel etkinlikZamaniPanel;
    private LetterDataSO _currentLetterDataSo;

    public Image[] imagesOnPanel;
    public GameObject[] checkImage;

    /// <summary>
    /// Round index. It starts at -1 so the first SetImageInButtons call gives round 0. ClearData
    /// and DeleteAllData set it back to -1.
    /// </summary>
    private int _fixCount = -1;

    /// <summary>
    /// Holds the correctness of each currently marked picture, one entry per mark. CheckButton only
    /// asks whether it contains true or false, so the order of entries does not matter.
    /// </summary>
    private List<bool> choose = new List<bool>();

    public bool _isFirst;
    public bool _isSecond;
    public bool _isThird;

    private bool _isFirst_On;
    private bool _isSecond_On;
    private bool _isThird_On;

    public List<string> level1KelimelerList = new List<string>();
    public List<Sprite> level1ResimlerList = new List<Sprite>();
    
    
    public AudioClip clip1;
    public AudioClip clip3;

    //this is true number
    private int _trueCount;
    /// <summary>
    /// _trueCount is how many of the three shown words contain the letter. This field counts how
    /// many of those correct pictures the player has marked; the toggles raise and lower it.
    /// </summary>
    private int _currentTrueCount;

    void Start()
    {
    }

    public void EZHarfIcindeMi()
    {
        // _currentLetterDataSo must be set before StartGame and SetSystem run, because both read
        // its sound and its letter forms.
        _currentLetterDataSo =
            GameManager.instance.letterDataSo[GameManager.instance
                .GetLetter()];

        etkinlikZamaniPanel.isGameStart = false;
        etkinlikZamaniPanel.mask.SetActive(true);
        etkinlikZamaniPanel.etkinlikZamaniBaslatPanel.SetActive(false);

        
        StartCoroutine(StartGame());
        etkinlikZamaniPanel.StartAction();
        SetImageInButtons();
    }

    IEnumerator StartGame()
    {
        etkinlikZamaniPanel.audioSource.PlayOneShot(clip1);
        // Each clip is waited out by its own length, so the three sounds play back to back. Input
        // stays blocked until the last one ends.
        yield return new WaitForSeconds(clip1.length);
        etkinlikZamaniPanel.audioSource.PlayOneShot(_currentLetterDataSo.harfSes);
        yield return new WaitForSeconds(_currentLetterDataSo.harfSes.length);
        etkinlikZamaniPanel.audioSource.PlayOneShot(clip3);
        yield return new WaitForSeconds(clip3.length);

        etkinlikZamaniPanel.isGameStart = true;
        etkinlikZamaniPanel.mask.SetActive(false);
    }

    private void SetImageInButtons()
    {
        // Rounds map to list offsets 0, 3 and 6, so both lists need at least nine entries. The
        // fourth call (_fixCount 3) ends the level instead, and any later call does nothing.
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
            etkinlikZamaniPanel.LevelWin();
        }
    }

    private void SetSystem(int value)
    {
        _trueCount = 0;
        // Pictures and words are paired by index: picture value+k shows word value+k.
        imagesOnPanel[0].sprite = level1ResimlerList[value];
        imagesOnPanel[1].sprite = level1ResimlerList[value + 1];
        imagesOnPanel[2].sprite = level1ResimlerList[value + 2];

       // A word counts as correct if it contains the capital or the small form anywhere in it. For
       // example, if two of the three words match, _trueCount ends at 2.
       if (level1KelimelerList[value].Contains(_currentLetterDataSo.harf_buyuk) || level1KelimelerList[value].Contains(_currentLetterDataSo.harf_kucuk))
        {
            _isFirst = true;
            _trueCount++;
        }
        else
        {
            _isFirst = false;
        }

        if (level1KelimelerList[value + 1].Contains(_currentLetterDataSo.harf_buyuk) || level1KelimelerList[value + 1].Contains(_currentLetterDataSo.harf_kucuk))
        {
            _isSecond = true;
            _trueCount++;
        }
        else
        {
            _isSecond = false;
        }

        if (level1KelimelerList[value + 2].Contains(_currentLetterDataSo.harf_buyuk) || level1KelimelerList[value + 2].Contains(_currentLetterDataSo.harf_kucuk))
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
        // The first press records the picture's correctness in choose and counts it if it is
        // correct. The second press takes one equal bool back out with Remove and undoes the
        // count. Removing the first equal entry is enough, since entries are only compared by
        // value.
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
    /// A round is solved only when something is marked, every correct picture is marked
    /// (_currentTrueCount equals _trueCount), and no wrong one is marked. With two matching words:
    /// marking both gives 2 == 2 with no false, so it is solved. Also marking the third adds false
    /// and fails. Marking just one gives 1 != 2 and fails. A round with no matching word can never
    /// be solved, because choose then never holds true.
    /// </summary>
    public void CheckButton()
    {
        print("_currentTrueCount " + _currentTrueCount.ToString());
        print("_trueCount " + _trueCount.ToString());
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
        // A wrong submit costs health and resets the count of correct marks. choose and the check
        // marks are emptied by ClearDataAfterChoose.
        etkinlikZamaniPanel.HealthDecrease();
        etkinlikZamaniPanel.FailChoose();
        _currentTrueCount = 0;
    }

    private void SolvedPuzzle()
    {
        etkinlikZamaniPanel.SolvedPuzzle();
        // Invoke finds the method by its name, so renaming SetImageInButtons stops rounds from
        // advancing. The two-second delay gives the panel's solved feedback time to show first.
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
        _fixCount = -1;
        ClearDataAfterChoose();
    }

    public void DeleteAllData()
    {
        // Empties the word and picture lists. They must be refilled with at least nine entries
        // each before another run.
        level1KelimelerList.Clear();
        level1ResimlerList.Clear();
        _fixCount = -1;
    }
}
