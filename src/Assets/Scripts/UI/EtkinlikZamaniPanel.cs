/*
 * Runs the activity panel for the current letter as a scene singleton. StartAction resets the
 * level counter to 1, refills three hearts, and loads level-one words and pictures into this panel
 * and into EtkinlikZamaniLevelOne. Right and wrong answers show feedback while a mask blocks
 * input, then clear level-one choices. Losing every heart or winning shows an effect with a sound
 * and keeps the replay buttons disabled for that sound's length. The navigation methods load
 * scenes by build index or name, based on the letter's activity flags.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class EtkinlikZamaniPanel : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so the most recently awakened panel is the one other code reaches.
    /// </summary>
    public static EtkinlikZamaniPanel instance;
    [HideInInspector] public bool isGameStart;
    [HideInInspector] public bool isGameOver;

    [Header("Health")]
    public GameObject[] healths;
    /// <summary>
    /// Lives from 0 to 3. Every change is sent to GameManager along with the letter's lower-case
    /// form.
    /// </summary>
    int _healthCount;

    [Header("Levels")]
    [Space(5)]
    public GameObject mask;
    public GameObject mask_levelEnd;
    public AudioSource audioSource;


    [Space(5)]
    public GameObject trueAction;
    public GameObject falseAction;

    public EtkinlikZamaniLevelOne etkinlikZamaniLevelOne;

    public Transform winEffect;
    public Transform gameOverEffect;

    public int levelCount;

    public Button nextButton;
    public Button backButton;
    [Space(5)]
    public Sprite nextEnabled;
    public Sprite nextDisabled;
    public Sprite backEnabled;
    public Sprite backDisabled;

    public TextMeshProUGUI levelCountText;

    public GameObject etkinlikZamaniBaslatPanel;

    public AudioClip sureBittiSes;
    public AudioClip hakkinBittiSes;
    public AudioClip bilemedinSes;
    public AudioClip dogruCozumSes;
    public AudioClip tebriklerSes;

    public string[] words1;
    public string[] words2;
    public string[] words3;

    public List<string> level1KelimelerList = new List<string>();
    public List<Sprite> level1ResimlerList = new List<Sprite>();

    public List<string> level3KelimelerList = new List<string>();
    public List<Sprite> level3ResimlerList = new List<Sprite>();

    public Button[] replayButtons;

    bool isGameExit;

    public int currentLetterId;


    private void Awake()
    {
        instance = this;
        currentLetterId = GameManager.instance.GetLetter();

    }

    private void Start()
    {
        // Ses 0 unmutes and 1 mutes, and any other value leaves the inspector setting. A missing
        // key reads as 0, which means unmuted.
        if (PlayerPrefs.GetInt("Ses") == 0)
        {
            audioSource.mute = false;
        }
        else if (PlayerPrefs.GetInt("Ses") == 1)
        {
            audioSource.mute = true;
        }
        mask_levelEnd.SetActive(false);
        etkinlikZamaniBaslatPanel.SetActive(true);
    }

    public void StartAction()
    {
        StartActionLevel();
        StartHealth();
        isGameOver = false;
        // Loading appends to the word lists, so a second StartAction call duplicates every word
        // and picture.
        GetWordsFromDataSO();
    }

    public void HealthDecrease()
    {
        // At 0, further calls do nothing, so the count never goes negative.
        if (_healthCount > 0)
        {

            _healthCount--;
            GameManager.instance.SetEtkinlikZamaniHealth(_healthCount, GameManager.instance.letterDataSo[currentLetterId].harf_kucuk);

            // Hearts are hidden from the highest index down: going 3 to 2 hides healths[2]. This
            // needs at least three entries.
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
                // The game-over finish waits the length of the wrong-answer clip, with the mask up
                // during the wait.
                StartCoroutine(DelayGameFinishFromGameOver(bilemedinSes.length));

            }

        }
    }

    IEnumerator DelayGameFinishFromGameOver(float delay)
    {
        mask.SetActive(true);
        yield return new WaitForSeconds(delay);

        GameFinish(gameOverEffect.gameObject, hakkinBittiSes);
        mask.SetActive(false);
    }

    public void EtkinlikZamani()
    {
        isGameExit = false;
        etkinlikZamaniBaslatPanel.SetActive(true);
        winEffect.gameObject.SetActive(false);
        gameOverEffect.gameObject.SetActive(false);
    }

    private void GetWordsFromDataSO()
    {
        // Only the first string is used. It is split on '-' and each piece is trimmed, so "elma -
        // ev-at" gives "elma", "ev" and "at".
        words1 = GameManager.instance.letterDataSo[currentLetterId].etkinlikKelimelerLevel1[0].Split('-');
        for (int i = 0; i < words1.Length; i++)
        {
            level1KelimelerList.Add(words1[i].Trim());
            // Each word is added both to this panel's list and to the level-one controller's list.
            etkinlikZamaniLevelOne.level1KelimelerList.Add(words1[i].Trim());
        }

        for (int i = 0; i < GameManager.instance.letterDataSo[currentLetterId].EtkinlikZamanilevel1Resimler.Length; i++)
        {
            level1ResimlerList.Add(GameManager.instance.letterDataSo[currentLetterId].EtkinlikZamanilevel1Resimler[i]);
            etkinlikZamaniLevelOne.level1ResimlerList.Add(GameManager.instance.letterDataSo[currentLetterId].EtkinlikZamanilevel1Resimler[i]);
        }
    }
   
    public void StartActionLevel()
    {
        levelCount = 1;
        BackNextButtonsState();
        SetLevelText(levelCount);
    }

    void SetLevelText(int count)
    {
        int maxCount = GameManager.instance.letterDataSo[currentLetterId].toplamEtkinlikSayisi;
        // For example, count 1 with toplamEtkinlikSayisi 4 shows "1 / 4".
        levelCountText.text = count.ToString() + " / " + maxCount.ToString();
    }

    void StartHealth()
    {
        _healthCount = 3;
        GameManager.instance.SetEtkinlikZamaniHealth(3, GameManager.instance.letterDataSo[currentLetterId].harf_kucuk);
        foreach (GameObject item in healths)
        {
            item.SetActive(true);
        }

    }

    void BackNextButtonsState()
    {
        // Back is always disabled here. Next is enabled when either isEtkinlik2 or isEtkinlik3 is
        // set.
        backButton.interactable = false;
        backButton.image.sprite = backDisabled;

        if (GameManager.instance.letterDataSo[currentLetterId].isEtkinlik2)
        {
            NextButtonState(true, nextEnabled);
        }
        else if (GameManager.instance.letterDataSo[currentLetterId].isEtkinlik3)
        {
            NextButtonState(true, nextEnabled);
        }
        else
        {
            NextButtonState(false, nextDisabled);
        }
    }

    void NextButtonState(bool b, Sprite s)
    {
        nextButton.interactable = b;
        nextButton.image.sprite = s;
    }

    public void AudioPlay(AudioClip clip)
    {
        audioSource.PlayOneShot(clip);
    }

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

        // isGameStart is false and the mask is up for 1.5 s. Level-one choices are cleared only
        // when levelCount is 1.
        isGameStart = false;
        trueAction.gameObject.SetActive(true);
        mask.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        trueAction.gameObject.SetActive(false);
        if (levelCount == 1)
        {
            etkinlikZamaniLevelOne.ClearDataAfterChoose();
        }
        
        mask.SetActive(false);
        isGameStart = true;


    }

    void ActionFalseMethod()
    {
        isGameStart = false;
        falseAction.gameObject.SetActive(true);
        mask.SetActive(true);
        // From() grows the mark from zero scale up to its current scale over 1.5 s. Play resumes
        // when that finishes.
        falseAction.transform.DOScale(Vector3.zero, 1.5f).From().OnComplete(() =>
        {
            falseAction.gameObject.SetActive(false);
            if (levelCount == 1)
            {
                etkinlikZamaniLevelOne.ClearDataAfterChoose();
            }

            mask.SetActive(false);
            isGameStart = true;
        });
    }

    public void LevelWin()
    {
        mask_levelEnd.SetActive(true);
        GameFinish(winEffect.gameObject, tebriklerSes);
    }

    void GameFinish(GameObject effect, AudioClip ses)
    {
        effect.gameObject.SetActive(true);
        audioSource.PlayOneShot(ses);
        // Setting isGameStart to false ends play. The replay buttons stay disabled until the
        // finish sound's length has passed.
        isGameStart = false;
        StartCoroutine(DisabledButton(ses.length));
    }


    IEnumerator DisabledButton(float delay)
    {
        // This needs at least two replay buttons.
        replayButtons[0].interactable = false;
        replayButtons[1].interactable = false;
        yield return new WaitForSeconds(delay);
        replayButtons[0].interactable = true;
        replayButtons[1].interactable = true;
    }

    public void CheckButton()
    {

        if (levelCount == 1)
        {
            etkinlikZamaniLevelOne.CheckButton();
        }
    }

    public void NextLevelButton()
    {
        int id = SceneManager.GetActiveScene().buildIndex;

        // isEtkinlik2 loads the next build index and isEtkinlik3 alone skips one, so index 5 leads
        // to 6 or 7. With neither flag set, nothing loads.
        if (GameManager.instance.letterDataSo[currentLetterId].isEtkinlik2)
        {
            SceneManager.LoadScene(id + 1);
        }
        else if (GameManager.instance.letterDataSo[currentLetterId].isEtkinlik3)
        {
            SceneManager.LoadScene(id + 2);
        }
    }

    public void RestartLevel()
    {
        // Reloads the active scene by name, which resets all state in this panel.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void GetLevel(int i)
    {
        SceneManager.LoadScene(i);
    }
}
