/*
 * Drives the syllable-joining activity for one letter across up to three levels. It reads word
 * lists and matching clips from the letter's data object and deals a random, non-repeating word to
 * each slot manager. It counts completions through the slot managers' static events, stepping to
 * two-syllable words after six completions, then optionally to longer words, and it declares a win
 * at the end. Wrong choices from any slot cost a life; at zero lives the game ends. Word and clip
 * lists are kept as parallel lists: a remaining pool, a used list and a full copy that GameFinish
 * uses to refill the pool.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class SozcukBulmaHeceBirlestirme : MonoBehaviour
{
    /// <summary>
    /// The remaining pool of words for the current level; the same position in musicList holds that
    /// word's clip.
    /// </summary>
    public List<string> wordList = new List<string>();
    /// <summary>
    /// A full copy of the current level's words, used by GameFinish to refill the pool.
    /// </summary>
    List<string> startWordList = new List<string>();
    List<string> usedWordList = new List<string>();

    public List<AudioClip> musicList = new List<AudioClip>();
    public List<AudioClip> usedMusicList = new List<AudioClip>();
    public List<AudioClip> startMusicList = new List<AudioClip>();

    public static SozcukBulmaHeceBirlestirme instance;
    private LetterDataSO _currentLetterDataSo;
    int _index;
    int _randomWord;
    public GameObject trueAction;
    public GameObject falseAction;
    int _wave;
    public GameObject[] healths;
    int _healthCount;
    int _levelCount;
    [Space(5)] public AudioSource audioSource;
    public AudioClip trueSound;
    public AudioClip falseSound;
    public AudioClip sureBittiSes;
    public AudioClip hakkinBittiSes;
    public AudioClip trueSound2;
    public AudioClip tebriklerSes;
    public AudioClip fazlaHece;
    public Transform winEffect;
    public Transform gameOverEffect;

    [Space(5)] public SlotManager[] slotManagers;

    [Space(5)] public SlotManagerLevelTwo[] slotManagerLevelTwos;

    [Space(5)] public SlotManagerLevel3[] slotManagerLevel3s;

    public string[] words;
    /// <summary>
    /// Counts completed words across all levels without resetting between them, which is why
    /// IncreaseSlot checks 6, 12 and 18.
    /// </summary>
    int _fixCount;
    bool _isGameWin;
    public GameObject level1;
    public GameObject level2;
    public GameObject level3;
    [Space(5)] public AudioClip girisSes;
    public GameObject mask;

    [SerializeField] private GameObject maskLevelEnd;
    public Button[] tekrarDeneButtons;
    private int _currentLetterId;
    private bool _isGameStart;
    
    public Button nextButton;
    public Button backButton;
    [Space(5)] public Sprite nextDisabled;
    public Sprite nextEnabled;
    [Space(5)] public Sprite backDisabled;
    public Sprite backEnabled;
    
    
    [SerializeField] private TextMeshProUGUI levelText;

    [SerializeField] private GameObject etkinlikBaslatPanel;

    private void Awake()
    {
        // Set in Awake so other objects can reach this instance before any Start runs.
        instance = this;
    }
    void Start()
    {
        _currentLetterId = GameManager.instance.GetLetter();
        etkinlikBaslatPanel.SetActive(true);
        // A missing "Ses" key reads as 0 and leaves sound on; any value other than 0 or 1 leaves
        // the mute state unchanged.
        if (PlayerPrefs.GetInt("Ses") == 0)
        {
            audioSource.mute = false;
        }
        else if (PlayerPrefs.GetInt("Ses") == 1)
        {
            audioSource.mute = true;
        }
        
        // All three slot-manager types report to the same two handlers, so progress and lives are
        // shared by every level.
        SlotManager.OnSlotManager += IncreaseSlot;
        SlotManager.OnSlotManagerFalseChoose += HealthDecrease;

        SlotManagerLevelTwo.OnSlotManagerLevelTwo += IncreaseSlot;
        SlotManagerLevelTwo.OnSlotManagerLevelTwoFalseChoose += HealthDecrease;

        SlotManagerLevel3.OnSlotManagerLevelThree += IncreaseSlot;
        SlotManagerLevel3.OnSlotManagerLevelThreeFalseChoose += HealthDecrease;

        
        SozcukBulmaHBButton();
    }

    private void OnDestroy()
    {
        // Static events keep their subscribers after this object is gone, so the handlers are
        // removed here to stop calls into a destroyed scene.
        SlotManager.OnSlotManager -= IncreaseSlot;
        SlotManager.OnSlotManagerFalseChoose -= HealthDecrease;

        SlotManagerLevelTwo.OnSlotManagerLevelTwo -= IncreaseSlot;
        SlotManagerLevelTwo.OnSlotManagerLevelTwoFalseChoose -= HealthDecrease;

        SlotManagerLevel3.OnSlotManagerLevelThree -= IncreaseSlot;
        SlotManagerLevel3.OnSlotManagerLevelThreeFalseChoose -= HealthDecrease;
    }

    public void EtkinlikBaslatButton()
    {
        etkinlikBaslatPanel.SetActive(false);
        StartCoroutine(StartGame());
    }

    public void SozcukBulmaHBButton()
    {
        mask.SetActive(true);
        maskLevelEnd.SetActive(false);
        winEffect.gameObject.SetActive(false);
        gameOverEffect.gameObject.SetActive(false);
        _currentLetterDataSo = GameManager.instance.letterDataSo[_currentLetterId];
        _fixCount = 0;

        _levelCount = 1;
        level1.SetActive(true);
        level2.SetActive(false);
        level3.SetActive(false);

        // IkiHece is a comma- or space-separated list whose entries are hyphenated words in the
        // form the slot managers' GetWord expects.
        words = _currentLetterDataSo.IkiHece.Split(new char[] {',', ' '}, StringSplitOptions.RemoveEmptyEntries);

        for (int i = 0; i < words.Length; i++)
        {
            wordList.Add(words[i]);
            startWordList.Add(words[i]);
        }

        // The clip array is read in step with the word list, so it must have the same order and
        // count for the clips to match the words.
        for (int i = 0; i < _currentLetterDataSo.sozcukBulmaHeceBirlestirmeSes_IkiHece.Length; i++)
        {
            musicList.Add(_currentLetterDataSo.sozcukBulmaHeceBirlestirmeSes_IkiHece[i]);
            startMusicList.Add(_currentLetterDataSo.sozcukBulmaHeceBirlestirmeSes_IkiHece[i]);
        }

        // Each slot takes a random word from the pool and the clip at the same position, and the
        // entry is then removed from both lists, so no word is dealt twice in a level. The pool
        // needs at least as many entries as there are slots.
        for (int i = 0; i < slotManagers.Length; i++)
        {
            _randomWord = Random.Range(0, wordList.Count);
            slotManagers[i].kelime = wordList[_randomWord];
            slotManagers[i].GetWord();
            slotManagers[i].SetSounds(musicList[_randomWord], trueSound, falseSound, trueSound2);
            usedWordList.Add(wordList[_randomWord]);
            wordList.Remove(wordList[_randomWord]);
            usedMusicList.Add(musicList[_randomWord]);
            musicList.Remove(musicList[_randomWord]);
        }

        trueAction.SetActive(false);
        falseAction.SetActive(false);
        // Passes the total itself as the count, so the label reads, for example, "5 / 5" for a
        // total of 5.
        SetLevelText(GameManager.instance.letterDataSo[_currentLetterId].sozcukBulmaToplamEtkinlikSayisi);
        BackNextButtonsState();
        StartHealth();
    }
    

    private void StartHealth()
    {
        // Lives are stored per letter; a stored 0 is treated as a fresh start and is saved back as
        // 3.
        _healthCount = GameManager.instance.GetSozcukBulmaHealth(GameManager.instance.letterDataSo[_currentLetterId].harf_kucuk);
        if(_healthCount == 0)
        {
            _healthCount = 3;
            GameManager.instance.SetSozcukBulmaHealth(3,GameManager.instance.letterDataSo[_currentLetterId].harf_kucuk);
        }
        
        foreach (var health in healths)
        {
            health.SetActive(false);
        }

        // `healths` must have at least as many icons as the stored life count.
        for (int i = 0; i < _healthCount; i++)
        {
            healths[i].SetActive(true);
        }
    }

    private void BackNextButtonsState()
    {
        nextButton.interactable = false;
        nextButton.image.sprite = nextDisabled;

        // Back is enabled only when the letter's isSozcukBulmaEt1 flag is set; Next always starts
        // disabled.
        if (GameManager.instance.letterDataSo[_currentLetterId].isSozcukBulmaEt1)
        {
            BackButtonState(true, backEnabled);
        }
        else
        {
            BackButtonState(false, backDisabled);
        }
    }

    private void BackButtonState(bool b, Sprite s)
    {
        backButton.interactable = b;
        backButton.image.sprite = s;
    }

    private void SetLevelText(int count)
    {
        int toplamEtkinlikSayisi = GameManager.instance.letterDataSo[_currentLetterId].sozcukBulmaToplamEtkinlikSayisi;
        levelText.text = count.ToString() + " / " + toplamEtkinlikSayisi.ToString();
    }

    IEnumerator StartGame()
    {
        audioSource.PlayOneShot(girisSes);
        // Waits for the full intro clip before removing the input mask.
        yield return new WaitForSeconds(girisSes.length);
        mask.SetActive(false);
        _isGameStart = true;
    }

    void HealthDecrease()
    {
        // The guard makes wrong choices that arrive after the last life is lost do nothing.
        if (_healthCount > 0)

        {
            _healthCount--;
            // Hides the icon at the new count, so losing lives goes from 3 to 2 to 1 to 0 and
            // hides icons 2, 1 and 0 in turn.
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
                healths[0].SetActive(false);
                GameFinish(gameOverEffect, hakkinBittiSes);
                _isGameStart = false;
            }
        }
    }

    void IncreaseSlot()
    {
        _fixCount++;

        // The thresholds assume six completed words per level. The 6th completion leads to level
        // two. The 12th leads to level three or a win, depending on the letter's flag. The 18th
        // wins after a one-second pause.
        if (_fixCount == 6)
        {
            StartCoroutine(ActionMethod());
        }
        else if (_fixCount == 12)
        {
            StartCoroutine(ActionMethod());
        }
        else if (_fixCount == 18)
        {
            _isGameWin = true;
            StartCoroutine(Tebrikler());
        }
    }

    IEnumerator Tebrikler()
    {
        yield return new WaitForSeconds(1f);
        GameFinish(winEffect, tebriklerSes);
    }
    IEnumerator ActionMethod()
    {
        _isGameStart = false;
        trueAction.gameObject.SetActive(true);
        audioSource.PlayOneShot(trueSound);
        // The success banner stays on for 1.5 s before the next level is built.
        yield return new WaitForSeconds(1.5f);
        trueAction.gameObject.SetActive(false);

        if (_levelCount == 1)
        {
            LevelTwo();
        }
        else if (_levelCount == 2)
        {
            // Level three is played only when the letter enables it; otherwise finishing level two
            // wins the game.
            if (GameManager.instance.letterDataSo[_currentLetterId].isHeceBrilestirmeLevel3)
            {
                LevelThree();
            }
            else
            {
                _isGameWin = true;
                GameFinish(winEffect, tebriklerSes);
            }
        }
    }

    void LevelTwo()
    {
        _levelCount = 2;
        level1.SetActive(false);
        level2.SetActive(true);
        level3.SetActive(false);
        // Empties the level-one lists first, so only UcHece words and clips are dealt below.
        ClearData();

        words = _currentLetterDataSo.UcHece.Split(new char[] {',', ' '}, StringSplitOptions.RemoveEmptyEntries);

        for (int i = 0; i < words.Length; i++)
        {
            wordList.Add(words[i]);
            startWordList.Add(words[i]);
        }

        for (int i = 0; i < _currentLetterDataSo.sozcukBulmaHeceBirlestirmeSes_UcHece.Length; i++)
        {
            musicList.Add(_currentLetterDataSo.sozcukBulmaHeceBirlestirmeSes_UcHece[i]);
            startMusicList.Add(_currentLetterDataSo.sozcukBulmaHeceBirlestirmeSes_UcHece[i]);
        }

        for (int i = 0; i < slotManagerLevelTwos.Length; i++)
        {
            _randomWord = Random.Range(0, wordList.Count);
            slotManagerLevelTwos[i].kelime = wordList[_randomWord];
            slotManagerLevelTwos[i].GetWord();
            slotManagerLevelTwos[i].SetSounds(musicList[_randomWord], trueSound, falseSound, trueSound2);
            usedWordList.Add(wordList[_randomWord]);
            wordList.Remove(wordList[_randomWord]);
            usedMusicList.Add(musicList[_randomWord]);
            musicList.Remove(musicList[_randomWord]);
        }
        // Level two can be played at once, whereas level three waits for its intro clip.
        _isGameStart = true;
    }

    void LevelThree()
    {
        _levelCount = 3;
        level1.SetActive(false);
        level2.SetActive(false);
        level3.SetActive(true);
        ClearData();
        words = _currentLetterDataSo.FazlaHece.Split(new char[] {',', ' '}, StringSplitOptions.RemoveEmptyEntries);

        for (int i = 0; i < words.Length; i++)
        {
            wordList.Add(words[i]);
            startWordList.Add(words[i]);
        }

        for (int i = 0; i < _currentLetterDataSo.sozcukBulmaHeceBirlestirmeSes_FazlaHece.Length; i++)
        {
            musicList.Add(_currentLetterDataSo.sozcukBulmaHeceBirlestirmeSes_FazlaHece[i]);
            startMusicList.Add(_currentLetterDataSo.sozcukBulmaHeceBirlestirmeSes_FazlaHece[i]);
        }

        for (int i = 0; i < slotManagerLevel3s.Length; i++)
        {
            _randomWord = Random.Range(0, wordList.Count);
            slotManagerLevel3s[i].kelime = wordList[_randomWord];
            slotManagerLevel3s[i].GetWord();
            slotManagerLevel3s[i].SetSounds(musicList[_randomWord], trueSound, falseSound, trueSound2);
            usedWordList.Add(wordList[_randomWord]);
            wordList.Remove(wordList[_randomWord]);
            usedMusicList.Add(musicList[_randomWord]);
            musicList.Remove(musicList[_randomWord]);
        }

        StartCoroutine(StartLevelThree());
    }

    IEnumerator StartLevelThree()
    {
        audioSource.PlayOneShot(fazlaHece);
        // The mask blocks presses while the level-three intro clip plays.
        mask.SetActive(true);
        yield return new WaitForSeconds(fazlaHece.length);
        mask.SetActive(false);
        _isGameStart = true;
    }

    void GameFinish(Transform effect, AudioClip ses)
    {
        maskLevelEnd.SetActive(true);
        effect.gameObject.SetActive(true);
        audioSource.PlayOneShot(ses);
        _isGameStart = false;
        // The retry buttons stay locked until the end clip has played, and
        // EnabledTekrarDeneButtons unlocks them after `ses.length` seconds.
        tekrarDeneButtons[0].interactable = false;
        tekrarDeneButtons[1].interactable = false;

        // The pools are refilled by appending the full copies, and any entries still left in them
        // stay as well.
        for (int i = 0; i < startMusicList.Count; i++)
        {
            musicList.Add(startMusicList[i]);
        }

        for (int i = 0; i < startWordList.Count; i++)
        {
            wordList.Add(startWordList[i]);
        }

        usedMusicList.Clear();
        usedWordList.Clear();

        StartCoroutine(EnabledTekrarDeneButtons(ses.length));
    }

    IEnumerator EnabledTekrarDeneButtons(float time)
    {
        yield return new WaitForSeconds(time);
        tekrarDeneButtons[0].interactable = true;
        tekrarDeneButtons[1].interactable = true;
    }

    /// <summary>
    /// Empties all six lists and hides both end effects; callers refill the lists afterwards.
    /// </summary>
    void ClearData()
    {
        wordList.Clear();
        usedWordList.Clear();
        startWordList.Clear();
        musicList.Clear();
        usedMusicList.Clear();
        startMusicList.Clear();
        winEffect.gameObject.SetActive(false);
        gameOverEffect.gameObject.SetActive(false);
    }

    public void NextButtonClearData()
    {
        // Slots are reset before the lists are emptied, so every level's buttons and texts are
        // blank for the next scene.
        ClearSlots();
        ClearData();
    }

    void ClearSlots()
    {
        for (int i = 0; i < slotManagers.Length; i++)
        {
            slotManagers[i].ResetAllObject();
        }

        for (int i = 0; i < slotManagerLevelTwos.Length; i++)
        {
            slotManagerLevelTwos[i].ResetAllObject();
        }

        for (int i = 0; i < slotManagerLevel3s.Length; i++)
        {
            slotManagerLevel3s[i].ResetAllObject();
        }
    }
    
    public void BackButton()
    {
        int currentSceneIndex = SceneManager.GetActiveScene().buildIndex;

        // Loads the previous build index only when the letter's isHeceBirlestirmeEt2 flag is set;
        // otherwise the press does nothing.
        if (GameManager.instance.letterDataSo[_currentLetterId].isHeceBirlestirmeEt2)
        {
            SceneManager.LoadScene(currentSceneIndex - 1);
        }
            
    }
    public void RestartLevel()
    {
        // Saving 3 lives before the reload makes StartHealth show full health. The write happens
        // even when the flag is false and no reload follows.
        GameManager.instance.SetSozcukBulmaHealth(3,GameManager.instance.letterDataSo[_currentLetterId].harf_kucuk);
        int currentSceneIndex = SceneManager.GetActiveScene().buildIndex;
        if (GameManager.instance.letterDataSo[_currentLetterId].isHeceBirlestirmeEt2)
        {
            SceneManager.LoadScene(currentSceneIndex );
        }
            
    }
    public void GetLevel(int i)
    {
        // `i` is a build index, as SceneManager.LoadScene(int) expects.
        SceneManager.LoadScene(i);
    }
}
