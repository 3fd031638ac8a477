/*
 * Runs an activity screen for the selected letter. It copies that letter's word list and image
 * list into the linked EtkinlikZamaniLevelTwo, shows three health icons, and takes answer results
 * back through FailChoose, SolvedPuzzle, HealthDecrease and LevelWin. StartAction must be called
 * to set up the level counter, navigation buttons, health, mute state and data. It relies on Awake
 * having read the letter id, because every lookup in GameManager.instance.letterDataSo uses that
 * index. Correct and wrong answers block input with mask and isGameStart for 1.5 seconds before
 * ClearDataAfterChoose is called, while losing all health or winning ends in GameFinish.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class EtkinlikZamaniIki : MonoBehaviour
{
    [HideInInspector] public bool isGameStart;
    [HideInInspector] public bool isGameOver;

    /// <summary>
    /// Needs at least three entries, because StartHealth and HealthDecrease index 0 to 2 directly.
    /// </summary>
    [Header("Health")] public GameObject[] healths;
    /// <summary>
    /// Remaining health from 0 to 3; each change is also written to PlayerPrefs through
    /// GameManager.
    /// </summary>
    int _healthCount;
    public GameObject mask;
    public GameObject mask_levelEnd;
    public AudioSource audioSource;
    [Space(5)] public GameObject trueAction;
    public GameObject falseAction;
    public EtkinlikZamaniLevelTwo etkinlikZamaniLevelTwo;
    public Transform winEffect;
    public Transform gameOverEffect;
    public int levelCount;
    public Button nextButton;
    public Button backButton;

    [Space(5)] public Sprite nextEnabled;
    public Sprite nextDisabled;
    public Sprite backEnabled;
    public Sprite backDisabled;
    public TextMeshProUGUI levelCountText;

    public AudioClip sureBittiSes;
    public AudioClip hakkinBittiSes;
    public AudioClip bilemedinSes;
    public AudioClip dogruCozumSes;
    public AudioClip tebriklerSes;
    public List<string> level2KelimelerList = new List<string>();
    public List<Sprite> level2ResimlerList = new List<Sprite>();
    public string[] words2;

    public Button[] replayButtons;
    private bool isGameExit;

    public int currentLetterId;

    void Awake()
    {
        // Stored letter index from PlayerPrefs, or 0 if none was saved; GameManager.instance must
        // already be set when this Awake runs.
        currentLetterId = GameManager.instance.GetLetter();
        mask_levelEnd.SetActive(false);
    }


    public void StartAction()
    {
        StartActionLevel();
        StartHealth();
        // A stored 0 unmutes, and so does no stored value, since GetInt then returns 0; a 1 mutes;
        // any other value leaves the AudioSource's mute setting unchanged.
        if (PlayerPrefs.GetInt("Ses") == 0)
        {
            audioSource.mute = false;
        }
        else if (PlayerPrefs.GetInt("Ses") == 1)
        {
            audioSource.mute = true;
        }

        isGameOver = false;
        GetWordsFromDataSOTwo();
    }

    #region * HEALTH

    public void HealthDecrease()
    {
        // Extra calls at zero health do nothing, so the game-over path runs at most once until
        // StartHealth resets the count.
        if (_healthCount > 0)
        {
            _healthCount--;
            // Saves the new count under the key for this letter's harf_kucuk; for example, going
            // from 3 to 2 stores 2 and hides healths[2].
            GameManager.instance.SetEtkinlikZamaniHealth(_healthCount,
                GameManager.instance.letterDataSo[currentLetterId].harf_kucuk);
            if (_healthCount == 2)
            {
                healths[2].SetActive(false);
            }
            else if (_healthCount == 1)
            {
                healths[1].SetActive(false);
            }
            else if (_healthCount == 0)
            {
                isGameStart = false;
                isGameOver = true;
                healths[0].SetActive(false);
                // Waits for the length of bilemedinSes, the clip FailChoose plays, before showing
                // the game-over effect.
                StartCoroutine(DelayGameFinishFromGameOver(bilemedinSes.length));
            }
        }
    }

    IEnumerator DelayGameFinishFromGameOver(float delay)
    {
        // The mask stays on during the wait and is turned off only after GameFinish has been
        // called.
        mask.SetActive(true);
        yield return new WaitForSeconds(delay);
        GameFinish(gameOverEffect.gameObject, hakkinBittiSes);
        mask.SetActive(false);
    }


    #endregion

    #region * EtkinlikZamani

    public void EtkinlikZamani()
    {
        // Hides both end effects, so the screen shows neither the win effect nor the game-over
        // effect.
        isGameExit = false;
        winEffect.gameObject.SetActive(false);
        gameOverEffect.gameObject.SetActive(false);
    }

    #endregion

    #region * LEVEL OPERATIONS

    void GetWordsFromDataSOTwo()
    {
        // Only the first entry of etkinlikKelimelerLevel2 is used; it is split on '-' and each
        // piece is trimmed, so "a - b" gives "a" and "b". Words and images are appended, not
        // replaced, in both this component's lists and the lists on etkinlikZamaniLevelTwo.
        words2 = GameManager.instance.letterDataSo[currentLetterId].etkinlikKelimelerLevel2[0].Split('-');
        for (int i = 0; i < words2.Length; i++)
        {
            level2KelimelerList.Add(words2[i].Trim());
            etkinlikZamaniLevelTwo.level2KelimelerList.Add(words2[i].Trim());
        }

        for (int i = 0; i < GameManager.instance.letterDataSo[currentLetterId].EtkinlikZamanilevel2Resimler.Length; i++)
        {
            level2ResimlerList.Add(GameManager.instance.letterDataSo[currentLetterId].EtkinlikZamanilevel2Resimler[i]);
            etkinlikZamaniLevelTwo.level2ResimlerList.Add(GameManager.instance.letterDataSo[currentLetterId]
                .EtkinlikZamanilevel2Resimler[i]);
        }
    }

    public void StartActionLevel()
    {
        // The counter position depends on whether activity 1 exists for this letter: with it this
        // screen counts as number 2, without it as number 1.
        if (GameManager.instance.letterDataSo[currentLetterId].isEtkinlik1)
        {
            levelCount = 2;
        }
        else
        {
            levelCount = 1;
        }

        BackNextButtonsState();

        SetLevelText(levelCount);
    }

    void SetLevelText(int count)
    {
        // Example: a count of 2 with toplamEtkinlikSayisi of 3 gives the text "2 / 3".
        int maxCount = GameManager.instance.letterDataSo[currentLetterId].toplamEtkinlikSayisi;
        levelCountText.text = count.ToString() + " / " + maxCount.ToString();
    }

    void BackNextButtonsState()
    {
        // Back is usable only when activity 1 exists and Next only when activity 3 exists, which
        // matches the checks BackLevelButton and NextLevelButton make before loading.
        if (GameManager.instance.letterDataSo[currentLetterId].isEtkinlik1)
        {
            BackButtonState(true, backEnabled);
        }
        else { BackButtonState(false, backDisabled); }

        if (GameManager.instance.letterDataSo[currentLetterId].isEtkinlik3)
        {
            NextButtonState(true, nextEnabled);
        }
        else
        {
            NextButtonState(false, nextDisabled);
        }
    }

    private void BackButtonState(bool b, Sprite s)
    {
        backButton.interactable = b;
        backButton.image.sprite = s;
    }

    private void NextButtonState(bool b, Sprite s)
    {
        nextButton.interactable = b;
        nextButton.image.sprite = s;
    }

    #endregion

    #region * Action Buttons

    public void AudioPlay(AudioClip clip)
    {
        audioSource.PlayOneShot(clip);
    }

    /// <summary>
    /// Plays the wrong-answer clip and starts the feedback animation; health is not changed here.
    /// </summary>
    public void FailChoose()
    {
        audioSource.PlayOneShot(bilemedinSes);
        ActionFalseMethod();
    }

    public void SolvedPuzzle()
    {
        audioSource.PlayOneShot(dogruCozumSes);
        StartCoroutine(ActionTrueMethod());
    }

    IEnumerator ActionTrueMethod()
    {
        // Input is paused through isGameStart for 1.5 seconds; ClearDataAfterChoose runs before
        // the mask is removed and play resumes.
        isGameStart = false;

        trueAction.gameObject.SetActive(true);
        mask.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        trueAction.gameObject.SetActive(false);
        etkinlikZamaniLevelTwo.ClearDataAfterChoose();
        mask.SetActive(false);
        isGameStart = true;
    }

    void ActionFalseMethod()
    {
        isGameStart = false;

        falseAction.gameObject.SetActive(true);
        mask.SetActive(true);
        // From() makes zero the starting scale, so falseAction grows from nothing to its current
        // scale over 1.5 seconds; the cleanup and the resume run only when that tween completes.
        falseAction.transform.DOScale(Vector3.zero, 1.5f).From().OnComplete(() =>
        {
            falseAction.gameObject.SetActive(false);
            etkinlikZamaniLevelTwo.ClearDataAfterChoose();
            mask.SetActive(false);
            isGameStart = true;
        });
    }

    #endregion


    public void LevelWin()
    {
        // mask_levelEnd stays on after a win; in this class only Awake, on the next scene load,
        // turns it off.
        mask_levelEnd.SetActive(true);
        GameFinish(winEffect.gameObject, tebriklerSes);
    }

    void GameFinish(GameObject effect, AudioClip ses)
    {
        effect.gameObject.SetActive(true);
        audioSource.PlayOneShot(ses);
        isGameStart = false;
        // Both replay buttons stay disabled for the length of the end clip, so replayButtons needs
        // at least two entries.
        StartCoroutine(DisabledButton(ses.length));
    }

    IEnumerator DisabledButton(float delay)
    {
        replayButtons[0].interactable = false;
        replayButtons[1].interactable = false;
        yield return new WaitForSeconds(delay);

        replayButtons[0].interactable = true;
        replayButtons[1].interactable = true;
    }

    public void CheckButton()
    {

        etkinlikZamaniLevelTwo.CheckButton();
    }

    public void BackLevelButton()
    {
        int indis = SceneManager.GetActiveScene().buildIndex;
        // Relies on the activity 1 scene sitting directly before this one in the build order; when
        // activity 1 is absent, nothing happens.
        if (GameManager.instance.letterDataSo[currentLetterId].isEtkinlik1)
        {
            SceneManager.LoadScene(indis - 1);
        }

    }

    public void NextLevelButton()
    {
        int indis = SceneManager.GetActiveScene().buildIndex;
        // Loads the next build index only when activity 3 exists, which relies on that scene
        // coming directly after this one.
        if (GameManager.instance.letterDataSo[currentLetterId].isEtkinlik3)
        {
            SceneManager.LoadScene(indis + 1);
        }
    }

    #region * Health

    private void StartHealth()
    {
        // Stores a full health of 3 for this letter, hides every icon, then shows exactly the
        // first three.
        GameManager.instance.SetEtkinlikZamaniHealth(3,
            GameManager.instance.letterDataSo[currentLetterId].harf_kucuk);
        _healthCount = 3;
        foreach (var h in healths)
        {
            h.SetActive(false);
        }

        for (int i = 0; i < _healthCount; i++)
        {
            healths[i].SetActive(true);
        }
    }

    #endregion

    public void RestartLevel()
    {
        // Resets the stored health before reloading the scene by name, which recreates this
        // component and runs Awake again.
        GameManager.instance.SetEtkinlikZamaniHealth(3,
            GameManager.instance.letterDataSo[currentLetterId].harf_kucuk);
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void GetLevel(int i)
    {
        // Takes a build index.
        SceneManager.LoadScene(i);
    }
}
