using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

/// <summary>
/// Sentence-building activity with two levels driven by COSlot1 and COSlot2. Each level shows three
/// sentences, and the sixth solve wins.
/// </summary>
public class CumleTamamlamaCumleOlusturma : MonoBehaviour
{
    public static CumleTamamlamaCumleOlusturma instance;
    // level 0
    public List<string> sentencesList3 = new List<string>();
    List<string> usedSentencesList3 = new List<string>();
    public List<AudioClip> sentencesSounds3 = new List<AudioClip>();
    List<AudioClip> usedSentencesSounds3 = new List<AudioClip>();
    // level 1
    [Space(10f)] 
    public List<string> sentencesList4 = new List<string>();
    List<string> usedSentencesList4 = new List<string>();
    public List<AudioClip> sentencesSounds4 = new List<AudioClip>();
    List<AudioClip> usedSentencesSounds4 = new List<AudioClip>();

    private bool _isGameStart = false;
    private LetterDataSO _currentLetterDataSo;
    
    public AudioSource audioSource;
    private int _fixCount;
    public GameObject[] healths;
    private int _healthCount;
    private int _levelCount;
    
    public GameObject level1;
    public GameObject level2;
    public COSlot1 coSlot1;
    public COSlot2 coSlot2;

    public string[] words;
    [Space(5f)] 
    private int _randomWord;
    public GameObject mask;
    [SerializeField] private GameObject maskLevelEnd;
    public Transform winEffect;
    public Transform gameOverEffect;
    
    private bool _isLevel2;
    private bool _isLevel3;

    public GameObject trueAction;
    public GameObject falseAction;
    
    [Space(5f)]
    public AudioClip girisSes;
    public AudioClip hakkinBittiSes;
    [Space(5f)]
    public AudioClip trueSound;
    public AudioClip falseSound;
    public AudioClip tebriklerSes;
    public AudioClip surenDolduSes;

    public Button[] replayButtons;
    private int _currentLetterId;

    [SerializeField] private GameObject etkinlikBaslatPanel;
    [Space(5f)] 
    public Button nextButton;
    public Button backButton;
    public Sprite nextDisabled;
    public Sprite nextEnabled;
    [Space(5f)]
    public Sprite backDisabled;
    public Sprite backEnabled;
    public TextMeshProUGUI levelText;
    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        _currentLetterId = GameManager.instance.GetLetter();
        etkinlikBaslatPanel.SetActive(true);
        // A stored 1 mutes and a stored 0 unmutes. Any other value leaves the AudioSource as set
        // in the scene.
        if (PlayerPrefs.GetInt("Ses") == 0)
        {
            audioSource.mute = false;
        }
        else if (PlayerPrefs.GetInt("Ses") == 1)
        {
            audioSource.mute = true;
        }
        CumleOlusturmaPanel();
        
        // The slot events are static, so these handlers are removed again in OnDestroy.
        COSlot1.OnCOSlotOne += SolvedPuzzle;
        COSlot1.OnCOSlotOneFalse += HealthDecrease;

        COSlot2.OnCOSlotTwo += SolvedPuzzle;
        COSlot2.OnCOSlotTwoFalse += HealthDecrease;
        // Called directly from Start, so the intro clip starts without waiting for a press, and
        // the panel shown above is hidden again in the same frame.
        EtkinlikBaslat();
    }

    private void OnDestroy()
    {
        COSlot1.OnCOSlotOne -= SolvedPuzzle;
        COSlot1.OnCOSlotOneFalse -= HealthDecrease;

        COSlot2.OnCOSlotTwo -= SolvedPuzzle;
        COSlot2.OnCOSlotTwoFalse -= HealthDecrease;
    }

    public void EtkinlikBaslat()
    {
        etkinlikBaslatPanel.SetActive(false);
        StartCoroutine(StartGame());
    }

    void SetLevelText(int count)
    {
        var toplamLevelSayisi = _currentLetterDataSo.cumlelerToplamLevelSayisi;
        levelText.text = count + " / " + toplamLevelSayisi;
    }

    private void CumleOlusturmaPanel()
    {
        _isGameStart = false;
        winEffect.gameObject.SetActive(false);
        gameOverEffect.gameObject.SetActive(false);
        mask.SetActive(true);
        maskLevelEnd.SetActive(false);
        // The current letter id must be read in Start before this runs.
        _currentLetterDataSo = GameManager.instance.letterDataSo[_currentLetterId];
        _fixCount = 0;
        _levelCount = 1;
        level1.SetActive(true);
        level2.SetActive(false);
        GenerateSentences();
        trueAction.SetActive(false);
        falseAction.SetActive(false);
        StartHealth();
        BackNextButtonsState();
        // The counter always reads 2 out of the letter's total, independent of _levelCount.
        SetLevelText(2);
    }

    private void StartHealth()
    {
        // Health is stored per letter. A stored 0, as left by a lost game, is treated as a fresh
        // start and set back to 3. healths needs at least that many entries.
        _healthCount = GameManager.instance.GetCumlelerHealth(GameManager.instance.letterDataSo[_currentLetterId].harf_kucuk);
        if (_healthCount == 0)
        {
            GameManager.instance.SetCumlelerHealth(3, GameManager.instance.letterDataSo[_currentLetterId].harf_kucuk);
            _healthCount = 3;
        }
        foreach (var t in healths)
        {
            t.SetActive(false);
        }
        for (int i = 0; i < _healthCount; i++)
        {
            healths[i].SetActive(true);
        }
    }

    private void BackNextButtonsState()
    {
        nextButton.interactable = false;
        nextButton.image.sprite = nextDisabled;
        // Back is enabled only when the letter has the completion activity, which BackLevelButton
        // expects one build index earlier.
        if (GameManager.instance.letterDataSo[_currentLetterId].isCumleTamamlama)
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

    IEnumerator StartGame()
    {
        // The mask stays up until the intro clip has finished.
        audioSource.PlayOneShot(girisSes);
        yield return new WaitForSeconds(girisSes.length);
        mask.SetActive(false);
        _isGameStart = true;
    }

    private void GenerateSentences()
    {
        // Data from the letter asset is appended to whatever the inspector lists already hold.
        LevelOneGetDataFromSO();
        LevelTwoGetDataFromSO();
        _fixCount = 0;
        LevelOne();
    }

    private void LevelOneGetDataFromSO()
    {
        for (int i = 0; i < _currentLetterDataSo.cumleOlusturma_words_3.Length; i++)
        {
            sentencesList3.Add(_currentLetterDataSo.cumleOlusturma_words_3[i]);
        }
        for (int i = 0; i < _currentLetterDataSo.cumleOlusturma_words3Sound.Length; i++)
        {
            sentencesSounds3.Add(_currentLetterDataSo.cumleOlusturma_words3Sound[i]);
        }
    }
    private void LevelTwoGetDataFromSO()
    {
        for (int i = 0; i < _currentLetterDataSo.cumleOlusturma_words_4.Length; i++)
        {
            sentencesList4.Add(_currentLetterDataSo.cumleOlusturma_words_4[i]);
        }
        for (int i = 0; i < _currentLetterDataSo.cumleOlusturma_words4Sound.Length; i++)
        {
            sentencesSounds4.Add(_currentLetterDataSo.cumleOlusturma_words4Sound[i]);
        }
        
        
        
    }

    private void LevelOne()
    {
        // The sentence and sound lists must stay index-aligned. Remove drops the first equal
        // entry, so they stay in step only while entries are distinct.
        _randomWord = Random.Range(0, sentencesList3.Count);
        coSlot1.cumle = sentencesList3[_randomWord];
        coSlot1.SetSounds(sentencesSounds3[_randomWord], trueSound, falseSound);
        coSlot1.GetWord();
        usedSentencesList3.Add(sentencesList3[_randomWord]);
        sentencesList3.Remove(sentencesList3[_randomWord]);
        usedSentencesSounds3.Add(sentencesSounds3[_randomWord]);
        sentencesSounds3.Remove(sentencesSounds3[_randomWord]);
    }

    private void LevelTwo()
    {
        if (!_isLevel2)
        {
            _levelCount = 2;
            level1.SetActive(false);
            level2.SetActive(true);
            _isLevel2 = true;
        }
        // With one sentence left the index is 0. The list must still hold an entry for every
        // level-two round.
        if (sentencesList4.Count > 1)
        {
            _randomWord = Random.Range(0, sentencesList4.Count);
        }
        else if (sentencesList4.Count == 1)
        {
            _randomWord = 0;
        }
        coSlot2.cumle = sentencesList4[_randomWord];
        coSlot2.SetSounds(sentencesSounds4[_randomWord], trueSound, falseSound);
        coSlot2.GetWord();
        usedSentencesList4.Add(sentencesList4[_randomWord]);
        sentencesList4.Remove(sentencesList4[_randomWord]);
        usedSentencesSounds4.Add(sentencesSounds4[_randomWord]);
        sentencesSounds4.Remove(sentencesSounds4[_randomWord]);
        
    }

    private void LevelThree()
    {
        if (!_isLevel3)
        {
            _levelCount = 3;
            level1.SetActive(false);
            level2.SetActive(false);
            _isLevel3 = true;
        }
    }

    void SolvedPuzzle()
    {
        StartCoroutine(SolvedPuzzleDelay());
    }
    
    IEnumerator SolvedPuzzleDelay()
    {
        // The true feedback runs alongside this coroutine. The 2 s wait outlasts its 1.5 s, so the
        // next sentence appears after it is hidden.
        StartCoroutine(ActionTrueMethod());
        yield return new WaitForSeconds(2f);
        _fixCount++;
        print(_fixCount);
        // The first sentence comes from GenerateSentences. Solves 1 and 2 load level one, solves 3
        // to 5 load level two, and solve 6 ends with the win effect.
        switch (_fixCount)
        {
            case < 3:
                LevelOne();
                break;
            case < 6:
                LevelTwo();
                break;
            case 6:
                GameFinish(winEffect.gameObject, tebriklerSes);
                _isGameStart = false;
                break;
        }
    }

    private void HealthDecrease()
    {
        // This guard keeps a late false event from driving health below zero or finishing the game
        // twice.
        if (_healthCount <= 0) return;
        _healthCount--;
        GameManager.instance.SetCumlelerHealth(_healthCount, GameManager.instance.letterDataSo[_currentLetterId].harf_kucuk);
        // The icon at the new count is hidden, so 3 going to 2 hides healths[2], and reaching 0
        // ends the game.
        switch (_healthCount)
        {
            case 2:
                healths[2].SetActive(false);
                break;
            case 1:
                healths[1].SetActive(false);
                break;
            case 0:
                healths[0].SetActive(false);
                GameFinish(gameOverEffect.gameObject, hakkinBittiSes);
                break;
        }
    }

    void GameFinish(GameObject effect, AudioClip sound)
    {
        _isGameStart = false;
        // maskLevelEnd covers the board. The replay buttons stay locked for the length of the
        // result clip.
        maskLevelEnd.SetActive(true);
        effect.gameObject.SetActive(true);
        audioSource.PlayOneShot(sound);
        StartCoroutine(EnabledReplayButtons(sound.length));
    }
    
    IEnumerator EnabledReplayButtons(float time)
    {
        foreach (var t in replayButtons)
        {
            t.interactable = false;
        }
        yield return new WaitForSeconds(time);
        foreach (var t in replayButtons)
        {
            t.interactable = true;
        }
    }

    IEnumerator ActionTrueMethod()
    {
        // The flag is off while the true feedback shows for 1.5 s.
        _isGameStart = false;
        trueAction.SetActive(true);
        audioSource.PlayOneShot(trueSound);
        yield return new WaitForSeconds(1.5f);
        trueAction.SetActive(false);
        _isGameStart = true;

    }

    public void BackLevelButton()
    {
        var index = SceneManager.GetActiveScene().buildIndex;
        if (GameManager.instance.letterDataSo[_currentLetterId].isCumleTamamlama)
        {
            SceneManager.LoadScene(index - 1);            
        }
    }
    
    public void RestartLevel()
    {
        // Stored health is reset before the reload; otherwise StartHealth would restore the
        // reduced count.
        GameManager.instance.SetCumlelerHealth(3, GameManager.instance.letterDataSo[_currentLetterId].harf_kucuk);
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void GetLevel(int i)
    {
        // i is a build index.
        SceneManager.LoadScene(i);
    }
}
