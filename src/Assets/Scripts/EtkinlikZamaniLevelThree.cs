/*
 * Runs a letter-position activity over three rounds of three pictures. For each word, the player
 * marks whether the current letter, capital or small, is its first character, appears somewhere
 * between its first and last character, or is its last character. Start calls EZIntoHarf, which
 * loads the letter from GameManager, prepares the first triple, and plays the intro audio while
 * the mask is up. Each word has its own correctness flags, expected count, running count and
 * choice list. CheckButton turns the three choice lists into one verdict per word in chooseAll,
 * and a round is solved only when all three words pass. A solved round advances after two seconds,
 * and the fourth advance reports LevelWin to etkinlikZamaniUc.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class EtkinlikZamaniLevelThree : MonoBehaviour
{
 
    [SerializeField] private EtkinlikZamaniUc etkinlikZamaniUc;

    private LetterDataSO _currentLetterDataSo;

    public Image[] imagesOnPanel;
    public GameObject[] checkImage;

    /// <summary>
    /// Round index, starting at -1. Rounds 0, 1 and 2 use list offsets 0, 3 and 6, so both lists
    /// need at least nine entries.
    /// </summary>
    [Space(5)] private int _fixCount = -1;

    // LIST
    private List<bool> chooseLeft = new List<bool>();
    /// <summary>
    /// chooseLeft, chooseCenter and chooseRight hold the correctness of each marked position for
    /// the first, second and third word. chooseAll receives one verdict per word on each submit.
    /// </summary>
    private List<bool> chooseCenter = new List<bool>();
    private List<bool> chooseRight = new List<bool>();
    private List<bool> chooseAll = new List<bool>();
    
    
    
    /// <summary>
    /// The digit suffix names the word: 1, 2 and 3 are list indexes value, value+1 and value+2.
    /// First, Center and Last say whether the letter sits at that word's first, inner or last
    /// character.
    /// </summary>
    [Space(5)] 
    public bool _isFirst1;
    public bool _isCenter1;
    public bool _isLast1;
    
    [Space(5)] 
    public bool _isFirst2;
    public bool _isCenter2;
    public bool _isLast2;
    
    [Space(5)] 
    public bool _isFirst3;
    public bool _isCenter3;
    public bool _isLast3;

    // ON
    [Space(5)] private bool _isFirst1_On;
    /// <summary>
    /// These _On flags record which of the nine position buttons are currently marked. They use the
    /// same word and position layout as the correctness flags.
    /// </summary>
    private bool _isCenter1_On;
    private bool _isLast1_On;
    
    
    [Space(5)] private bool _isFirst2_On;
    private bool _isCenter2_On;
    private bool _isLast2_On;
    
    [Space(5)] private bool _isFirst3_On;
    private bool _isCenter3_On;
    private bool _isLast3_On;

    public List<string> level3KelimelerList = new List<string>();
    public List<Sprite> level3ResimlerList = new List<Sprite>();
    public AudioClip clip1;
    public AudioClip clip3;

    //this is true number
    private int _trueCount1;
    /// <summary>
    /// _trueCountN is how many of word N's three positions hold the letter, from 0 to 3.
    /// _currentTrueCountN is how many of those correct positions the player has marked.
    /// </summary>
    private int _trueCount2;
    private int _trueCount3;

    private int _currentTrueCount1;
    private int _currentTrueCount2;
    private int _currentTrueCount3;

    /// <summary>
    /// Number of words judged fully right in the current submit; all 3 are needed to solve the
    /// round.
    /// </summary>
    private int _currentTotalTrue;

    void Start()
    {
        // The activity begins as soon as the component starts, so GameManager's letter data must
        // already be available by then.
        EZIntoHarf();
    }

    public void EZIntoHarf()
    {
        _currentLetterDataSo =
            GameManager.instance.letterDataSo[GameManager.instance.GetLetter()];

        etkinlikZamaniUc.mask.SetActive(true);
        etkinlikZamaniUc.isGameStart = false;

        etkinlikZamaniUc.StartAction();
        // SetImageInButtons runs before the coroutine, so the pictures and flags are ready while
        // the intro audio plays behind the mask.
        SetImageInButtons();
        StartCoroutine(StartGame());
    }

    IEnumerator StartGame()
    {
        etkinlikZamaniUc.audioSource.PlayOneShot(clip1);
        yield return new WaitForSeconds(clip1.length);
        etkinlikZamaniUc.audioSource.PlayOneShot(_currentLetterDataSo.harfSes);
        yield return new WaitForSeconds(_currentLetterDataSo.harfSes.length);
        etkinlikZamaniUc.audioSource.PlayOneShot(clip3);
        yield return new WaitForSeconds(clip3.length);

        etkinlikZamaniUc.isGameStart = true;
        etkinlikZamaniUc.mask.SetActive(false);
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
            etkinlikZamaniUc.LevelWin();
        }
    }

    private void SetSystem(int value)
    {
        //true eklemeleri yapıyoruz burada : )
        chooseAll.Clear();
        // Every selection list and count is reset here, so a new round starts from nothing. The
        // _On flags and check marks are reset in ClearDataAfterChoose.
        chooseLeft.Clear();
        chooseCenter.Clear();
        chooseRight.Clear();
        
        _trueCount1 = 0;
        _trueCount2 = 0;
        _trueCount3 = 0;
        _currentTrueCount1 = 0;
        _currentTrueCount2 = 0;
        _currentTrueCount3 = 0;
        _currentTotalTrue = 0;
        imagesOnPanel[0].sprite = level3ResimlerList[value];
        imagesOnPanel[1].sprite = level3ResimlerList[value + 1];
        imagesOnPanel[2].sprite = level3ResimlerList[value + 2];

        // Each of the three passes can add to _trueCount1 to _trueCount3, so a word's expected
        // count is the number of positions that hold the letter. For example, with the letter a/A,
        // "Ana" matches at the first and last character but not at the middle 'n', giving a count
        // of 2.
        SetButtonFirst(value);

        SetButtonCenter(value);

        SetButtonLast(value);
    }

    private void SetButtonFirst(int value)
    {
        // Compares only the word's first character with the first character of each letter form.
        // An empty word would throw here.
        if (level3KelimelerList[value][0] == _currentLetterDataSo.harf_buyuk[0] ||
            level3KelimelerList[value][0] == _currentLetterDataSo.harf_kucuk[0])
        {
            _isFirst1 = true;
            _trueCount1++;
        }
        else
        {
            _isFirst1 = false;
        }

        if (level3KelimelerList[value + 1][0] == _currentLetterDataSo.harf_buyuk[0] ||
            level3KelimelerList[value + 1][0] == _currentLetterDataSo.harf_kucuk[0])
        {
            _isFirst2 = true;
            _trueCount2++;
        }
        else
        {
            _isFirst2 = false;
        }

        if (level3KelimelerList[value + 2][0] == _currentLetterDataSo.harf_buyuk[0] ||
            level3KelimelerList[value + 2][0] == _currentLetterDataSo.harf_kucuk[0])
        {
            _isFirst3 = true;
            _trueCount3++;
        }
        else
        {
            _isFirst3 = false;
        }
    }

    private void SetButtonCenter(int value)
    {
        if (CheckLetterInMiddle(level3KelimelerList[value]))
        {
            _isCenter1 = true;
            _trueCount1++;
        }
        else
        {
            _isCenter1 = false;
        }

        if (CheckLetterInMiddle(level3KelimelerList[value + 1]))
        {
            _isCenter2 = true;
            _trueCount2++;
        }
        else
        {
            _isCenter2 = false;
        }

        if (CheckLetterInMiddle(level3KelimelerList[value + 2]))
        {
            _isCenter3 = true;
            _trueCount3++;
        }
        else
        {
            _isCenter3 = false;
        }
    }

    private bool CheckLetterInMiddle(string word)
    {
        // Only the inner indexes 1 to Length-2 are checked, so a word of one or two characters
        // never matches in the middle. For "Ana", only index 1 is tested.
        for (int i = 1; i < word.Length - 1; i++)
        {
            if (word[i] == _currentLetterDataSo.harf_buyuk[0] || word[i] == _currentLetterDataSo.harf_kucuk[0])
            {
                return true;
            }
        }

        return false;
    }

    private void SetButtonLast(int value)
    {
        // Index Length-1 is the last character. For a one-character word this is the same
        // character SetButtonFirst tested, so both positions count for it.
        if (level3KelimelerList[value][level3KelimelerList[value].Length - 1] == _currentLetterDataSo.harf_buyuk[0] ||
            level3KelimelerList[value][level3KelimelerList[value].Length - 1] == _currentLetterDataSo.harf_kucuk[0])
        {
            _isLast1 = true;
            _trueCount1++;
        }
        else
        {
            _isLast1 = false;
        }

        if (level3KelimelerList[value + 1][level3KelimelerList[value + 1].Length - 1] ==
            _currentLetterDataSo.harf_buyuk[0] ||
            level3KelimelerList[value + 1][level3KelimelerList[value + 1].Length - 1] ==
            _currentLetterDataSo.harf_kucuk[0])
        {
            _isLast2 = true;
            _trueCount2++;
        }
        else
        {
            _isLast2 = false;
        }

        if (level3KelimelerList[value + 2][level3KelimelerList[value + 2].Length - 1] ==
            _currentLetterDataSo.harf_buyuk[0] ||
            level3KelimelerList[value + 2][level3KelimelerList[value + 2].Length - 1] ==
            _currentLetterDataSo.harf_kucuk[0])
        {
            _isLast3 = true;
            _trueCount3++;
        }
        else
        {
            _isLast3 = false;
        }
    }

    #region Buttons

    public void ButtonLeftOne()
    {
        // The first press adds this position's correctness to the word's list and counts it if it
        // is correct. The second press removes one equal bool and undoes the count. The other
        // eight buttons follow the same pattern, each with its own flag, list and checkImage slot:
        // 0-2 for the first word, 3-5 for the second, 6-8 for the third.
        if (!_isFirst1_On)
        {
            checkImage[0].SetActive(true);
            chooseLeft.Add(_isFirst1);
            if (_isFirst1)
            {
                _currentTrueCount1++;
            }

            _isFirst1_On = true;
        }
        else if (_isFirst1_On)
        {
            checkImage[0].SetActive(false);
            chooseLeft.Remove(_isFirst1);
            if (_isFirst1)
            {
                _currentTrueCount1--;
            }

            _isFirst1_On = false;
        }
    }

    public void ButtonLeftTwo()
    {
        if (!_isCenter1_On)
        {
            checkImage[1].SetActive(true);
            chooseLeft.Add(_isCenter1);
            if (_isCenter1)
            {
                _currentTrueCount1++;
            }

            _isCenter1_On = true;
        }
        else
        {
            checkImage[1].SetActive(false);
            chooseLeft.Remove(_isCenter1);
            if (_isCenter1)
            {
                _currentTrueCount1--;
            }

            _isCenter1_On = false;
        }
    }

    public void ButtonLeftThree()
    {
        if (!_isLast1_On)
        {
            checkImage[2].SetActive(true);
            chooseLeft.Add(_isLast1);
            if (_isLast1)
            {
                _currentTrueCount1++;
            }

            _isLast1_On = true;
        }
        else
        {
            checkImage[2].SetActive(false);
            chooseLeft.Remove(_isLast1);
            if (_isLast1)
            {
                _currentTrueCount1--;
            }

            _isLast1_On = false;
        }
    }

    public void ButtonCenterOne()
    {
        if (!_isFirst2_On)
        {
            checkImage[3].SetActive(true);
            chooseCenter.Add(_isFirst2);
            if (_isFirst2)
            {
                _currentTrueCount2++;
            }

            _isFirst2_On = true;
        }
        else
        {
            checkImage[3].SetActive(false);
            chooseCenter.Remove(_isFirst2);
            if (_isFirst2)
            {
                _currentTrueCount2--;
            }

            _isFirst2_On = false;
        }
    }

    public void ButtonCenterTwo()
    {
        if (!_isCenter2_On)
        {
            checkImage[4].SetActive(true);
            chooseCenter.Add(_isCenter2);
            if (_isCenter2)
            {
                _currentTrueCount2++;
            }

            _isCenter2_On = true;
        }
        else
        {
            checkImage[4].SetActive(false);
            chooseCenter.Remove(_isCenter2);
            if (_isCenter2)
            {
                _currentTrueCount2--;
            }

            _isCenter2_On = false;
        }
    }

    public void ButtonCenterThree()
    {
        if (!_isLast2_On)
        {
            checkImage[5].SetActive(true);
            chooseCenter.Add(_isLast2);
            if (_isLast2)
            {
                _currentTrueCount2++;
            }

            _isLast2_On = true;
        }
        else
        {
            checkImage[5].SetActive(false);
            chooseCenter.Remove(_isLast2);
            if (_isLast2)
            {
                _currentTrueCount2--;
            }

            _isLast2_On = false;
        }
    }

    public void ButtonRightOne()
    {
        if (!_isFirst3_On)
        {
            checkImage[6].SetActive(true);
            chooseRight.Add(_isFirst3);
            if (_isFirst3)
            {
                _currentTrueCount3++;
            }

            _isFirst3_On = true;
        }
        else
        {
            checkImage[6].SetActive(false);
            chooseRight.Remove(_isFirst3);
            if (_isFirst3)
            {
                _currentTrueCount3--;
            }

            _isFirst3_On = false;
        }
    }

    public void ButtonRightTwo()
    {
        if (!_isCenter3_On)
        {
            checkImage[7].SetActive(true);
            chooseRight.Add(_isCenter3);
            if (_isCenter3)
            {
                _currentTrueCount3++;
            }

            _isCenter3_On = true;
        }
        else
        {
            checkImage[7].SetActive(false);
            chooseRight.Remove(_isCenter3);
            if (_isCenter3)
            {
                _currentTrueCount3--;
            }

            _isCenter3_On = false;
        }
    }

    public void ButtonRightThree()
    {
        if (!_isLast3_On)
        {
            checkImage[8].SetActive(true);
            chooseRight.Add(_isLast3);
            if (_isLast3)
            {
                _currentTrueCount3++;
            }

            _isLast3_On = true;
        }
        else
        {
            checkImage[8].SetActive(false);
            chooseRight.Remove(_isLast3);
            if (_isLast3)
            {
                _currentTrueCount3--;
            }

            _isLast3_On = false;
        }
    }

    #endregion
    

    /// <summary>
    /// A word passes only if something is marked for it, all its correct positions are marked, and
    /// no wrong position is marked. For example, with _trueCount1 at 2: marking first and last
    /// gives [true,true] and 2 == 2, so it passes. Also marking the middle adds false and fails.
    /// Marking only the first gives 1 != 2 and fails. A word with no matching position can never
    /// pass. Exactly one verdict is appended per call.
    /// </summary>
    private void CheckButtonLeft()
    {

        
        print("_currentTrueCount1: " + _currentTrueCount1.ToString() + " _trueCount1: " + _trueCount1.ToString());
        if (chooseLeft.Contains(true))
        {
            if (_currentTrueCount1 == _trueCount1)
            {
                if (chooseLeft.Contains(false))
                {
                    chooseAll.Add(false);
                }
                else if (!chooseLeft.Contains(false))
                {
                    chooseAll.Add(true);
                    _currentTotalTrue++;
                }
            }
            else
            {
                chooseAll.Add(false);
            }
        }
        else if (!chooseLeft.Contains(true))
        {
            chooseAll.Add(false);
        }
    }

    private void CheckButtonCenter()
    {
        print("_currentTrueCount2: " + _currentTrueCount2.ToString() + " _trueCount2: " + _trueCount2.ToString());
        if (chooseCenter.Contains(true))
        {
            if (_currentTrueCount2 == _trueCount2)
            {
                if (chooseCenter.Contains(false))
                {
                    chooseAll.Add(false);
                }
                else if (!chooseCenter.Contains(false))
                {
                    chooseAll.Add(true);
                    _currentTotalTrue++;
                }
            }
            else
            {
                chooseAll.Add(false);
            }
        }
        else if (!chooseCenter.Contains(true))
        {
            chooseAll.Add(false);
        }
    }

    private void CheckButtonRight()
    {
        print("_currentTrueCount3: " + _currentTrueCount3.ToString() + " _trueCount3: " + _trueCount3.ToString());
        if (chooseRight.Contains(true))
        {
            if (_currentTrueCount3 == _trueCount3)
            {
                if (chooseRight.Contains(false))
                {
                    chooseAll.Add(false);
                }
                else if (!chooseRight.Contains(false))
                {
                    chooseAll.Add(true);
                    _currentTotalTrue++;
                }
            }
            else
            {
                chooseAll.Add(false);
            }
        }
        else if (!chooseRight.Contains(true))
        {
            chooseAll.Add(false);
        }
    }
    /// <summary>
    /// Each helper appends one verdict, so after these three calls an initially empty chooseAll
    /// holds three entries, and _currentTotalTrue counts the passes. Solving needs all three words
    /// to pass, which the == 3 test and the no-false test check together.
    /// </summary>
    public void CheckButton()
    {
        


        CheckButtonLeft();

        CheckButtonCenter();

        CheckButtonRight();

        if (chooseAll.Contains(true))
        {
            if (_currentTotalTrue == 3)
            {
                if (chooseAll.Contains(false))
                {
                    FailChoose();
                }
                else if (!chooseAll.Contains(false))
                {
                    SolvedPuzzle();
                }
            }
            else
            {
                FailChoose();
            }
        }
        else if (!chooseAll.Contains(true))
        {
            FailChoose();
        }
    }

    private void FailChoose()
    {
        
        
        // Clears every selection list and running count, so the next submit counts from zero. The
        // expected counts stay, since the round has not changed. The check marks and _On flags are
        // left to ClearDataAfterChoose.
        chooseAll.Clear();
        chooseLeft.Clear();
        chooseCenter.Clear();
        chooseRight.Clear();
        
        
        _currentTrueCount1 = 0;
        _currentTrueCount2 = 0;
        _currentTrueCount3 = 0;
        _currentTotalTrue = 0;
        
        etkinlikZamaniUc.HealthDecrease();
        etkinlikZamaniUc.FailChoose();
    }

    private void SolvedPuzzle()
    {
        etkinlikZamaniUc.SolvedPuzzle();
        // Invoke calls the method by name, so renaming SetImageInButtons breaks round advance.
        // SetSystem then clears the lists and counts for the next triple.
        Invoke("SetImageInButtons", 2f);
    }

   


    public void ClearDataAfterChoose()
    {
        // Hides all nine check marks and clears every _On flag. The lists and counts are left as
        // they are.
        foreach (var item in checkImage)
        {
            item.SetActive(false);
        }

        _isFirst1_On = false;
        _isCenter1_On = false;
        _isLast1_On = false;

        _isFirst2_On = false;
        _isCenter2_On = false;
        _isLast2_On = false;

        _isFirst3_On = false;
        _isCenter3_On = false;
        _isLast3_On = false;
    }

    public void ClearData()
    {
        // Full reset of selections, counts and round index, so the next SetImageInButtons call
        // shows the first triple again.
        chooseAll.Clear();
        chooseLeft.Clear();
        chooseCenter.Clear();
        chooseRight.Clear();
        _trueCount1 = 0;
        _trueCount2 = 0;
        _trueCount3 = 0;
        _currentTrueCount1 = 0;
        _currentTrueCount2 = 0;
        _currentTrueCount3 = 0;
        _currentTotalTrue = 0;
        _fixCount = -1;
        ClearDataAfterChoose();
    }

    public void DeleteAllData()
    {
        // Empties the word and picture lists. Each needs at least nine entries again before
        // another run.
        level3KelimelerList.Clear();
        level3ResimlerList.Clear();
        _fixCount = -1;
    }
}
