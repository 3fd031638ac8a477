using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Sentence-completion activity with three levels of three, four and five choices. Each level shows
/// three sentences, and the ninth solve wins.
/// </summary>
public class CumlelerCumleTamamlama : MonoBehaviour
{
    #region Sentences

    // level 0
    public List<string> sentencesList3 = new List<string>();
    readonly List<string> usedSentencesList3 = new();
    public List<string> kelimelerList3 = new List<string>();
    readonly List<string> usedKelimelerList3 = new();
    public List<AudioClip> sentencesSounds3 = new List<AudioClip>();
    readonly List<AudioClip> usedSentencesSounds3 = new();
    // level 1
    [Space(10f)] 
    public List<string> sentencesList4 = new List<string>();
    readonly List<string> usedSentencesList4 = new();
    public List<string> kelimelerList4 = new List<string>();
    readonly List<string> usedKelimelerList4 = new();
    public List<AudioClip> sentencesSounds4 = new List<AudioClip>();
    readonly List<AudioClip> usedSentencesSounds4 = new();
    // level 2
    [Space(10f)] 
    public List<string> sentencesList5 = new List<string>();
    readonly List<string> usedSentencesList5 = new();
    public List<string> kelimelerList5 = new List<string>();
    readonly List<string> usedKelimelerList5 = new();
    public List<AudioClip> sentencesSounds5 = new List<AudioClip>();
    readonly List<AudioClip> usedSentencesSounds5 = new();
    
    /// <summary>
    /// This must match the text that the slot components replace with the chosen word.
    /// </summary>
    private string _newText = "_ _ _ _";
    #endregion

    public static CumlelerCumleTamamlama instance;
    private LetterDataSO _currentLetterDataSo;
    
    public AudioSource audioSource;
    private int _fixCount;
    public GameObject[] healths;
    private int _healthCount;
    private int _levelCount;

    public GameObject level1;
    public GameObject level2;
    public GameObject level3;
    public CumleTamamlamaSlotThree cumleTamamlamaSlotThree;
    public CumleTamamalamaSlotFour cumleTamamalamaSlotFour;
    public CumleTamamlamaSlotFive cumleTamamlamaSlotFive;

    public string[] words;
    [Space(5f)] 
    private int _randomWord;
    public GameObject mask;
    [SerializeField] private GameObject maskLevelEnd;
    public Transform winEffect;
    public Transform gameOverEffect;
    [Space(5f)] 
    public Button nextButton;
    public Button backButton;
    public TextMeshProUGUI levelText;
    private bool _isLevel2;
    private bool _isLevel3;
    [Space(5f)]
    public Sprite nextDisabled;
    public Sprite nextEnabled;
    [Space(5f)]
    public Sprite backDisabled;
    public Sprite backEnabled;
    [Space(5f)] 
    public GameObject etkinlikBaslat_1;
    [Space(5f)]
    public AudioClip girisSes;
    public AudioClip hakkinBittiSes;
    public AudioClip surenDoldUSes;
    public AudioClip tebriklerSes;
    [Space(5f)]
    public AudioClip trueSound;
    public AudioClip falseSound;
    public Button[] replayButtons;

    private bool _isGameStart;
    private int _currentLetterId;

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        _currentLetterId = GameManager.instance.GetLetter();
        // Unlike the sentence-building activity, the intro panel stays up until
        // EtkinlikBaslatButton runs.
        etkinlikBaslat_1.SetActive(true);
        if (PlayerPrefs.GetInt("Ses") == 0)
        {
            audioSource.mute = false;
        }
        else if (PlayerPrefs.GetInt("Ses") == 1)
        {
            audioSource.mute = true;
        }
        CumlelerCumleTamamlamaPanel();
        
        // The slot events are static, so these handlers are removed again in OnDestroy.
        CumleTamamlamaSlotThree.OnCTSlotThree += SolvedPuzzle;
        CumleTamamlamaSlotThree.OnCTSlotThreeFalse += HealthDecrease;
        
        CumleTamamalamaSlotFour.OnCTSlotFourth += SolvedPuzzle;
        CumleTamamalamaSlotFour.OnCTSlotFourthFalse += HealthDecrease;
        
        CumleTamamlamaSlotFive.OnCTSlotFifth += SolvedPuzzle;
        CumleTamamlamaSlotFive.OnCTSlotFifthFalse += HealthDecrease;
    }

    private void OnDestroy()
    {
        CumleTamamlamaSlotThree.OnCTSlotThree -= SolvedPuzzle;
        CumleTamamlamaSlotThree.OnCTSlotThreeFalse -= HealthDecrease;
        
        CumleTamamalamaSlotFour.OnCTSlotFourth -= SolvedPuzzle;
        CumleTamamalamaSlotFour.OnCTSlotFourthFalse -= HealthDecrease;
        
        CumleTamamlamaSlotFive.OnCTSlotFifth -= SolvedPuzzle;
        CumleTamamlamaSlotFive.OnCTSlotFifthFalse -= HealthDecrease;
    }
    
    public void EtkinlikBaslatButton()
    {
        etkinlikBaslat_1.SetActive(false);
        StartCoroutine(StartGame());
    }
    
    IEnumerator StartGame()
    {
        audioSource.PlayOneShot(girisSes);
        // The mask stays up until the intro clip has finished.
        yield return new WaitForSeconds(girisSes.length);
        mask.SetActive(false);
        _isGameStart = true;
    }

    private void CumlelerCumleTamamlamaPanel()
    {
        mask.SetActive(true);
        maskLevelEnd.SetActive(false);
        _currentLetterDataSo = GameManager.instance.letterDataSo[_currentLetterId];
        _fixCount = 0;
        _levelCount = 1;
        GenerateSentences();
        StartHealth();
        BackNextButtonsState();
        // The counter always reads 1 out of the letter's total, independent of _levelCount.
        SetLevelText(1);
        winEffect.gameObject.SetActive(false);
        gameOverEffect.gameObject.SetActive(false);
    }

    private void StartHealth()
    {
        // Health always starts at 3 and is saved as 3, so a lost game does not carry over to the
        // next load.
        _healthCount = 3;
        GameManager.instance.SetCumlelerHealth(3, GameManager.instance.letterDataSo[_currentLetterId].harf_kucuk);
        for (int i = 0; i < healths.Length; i++)
        {
            healths[i].SetActive(true);

        }
    }

    private void BackNextButtonsState()
    {
        backButton.interactable = false;
        backButton.image.sprite = backDisabled;

        // Next is enabled only when the letter has the sentence-building activity, which
        // NextLevelButton expects one build index later.
        if (_currentLetterDataSo.isCumleOlusturma)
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

    void SetLevelText(int count)
    {
        var toplamLevelSayisi = _currentLetterDataSo.cumlelerToplamLevelSayisi;
        levelText.text = count + " / " + toplamLevelSayisi;
    }

    //MakeSentence

    private void GenerateSentences()
    {
        // Levels one and two are read here. Level three is read only when LevelThree first runs.
        LevelOneGetDataFromSO();
        LevelTwoGetDataFromSO();
        _fixCount = 0;
        LevelOne();
    }

    private void LevelOneGetDataFromSO()
    {
        for (int i = 0; i < _currentLetterDataSo.cT_cumleler_3secenek.Length; i++)
        {
            // Each "*" becomes the blank placeholder, so "A * B" turns into "A _ _ _ _ B".
            string sentence = _currentLetterDataSo.cT_cumleler_3secenek[i].Replace("*", _newText);
            sentencesList3.Add(sentence);
        }
        // Each word entry is a comma or space separated list whose last word is the right answer.
        for (int i = 0; i < _currentLetterDataSo.cT_kelimeler_3secenek.Length; i++)
        {
            kelimelerList3.Add(_currentLetterDataSo.cT_kelimeler_3secenek[i]);
        }
        
        for (int i = 0; i < _currentLetterDataSo.cT_cumleSesler_3secenek.Length; i++)
        {
            sentencesSounds3.Add(_currentLetterDataSo.cT_cumleSesler_3secenek[i]);
        }
    }
    private void LevelTwoGetDataFromSO()
    {
        for (int i = 0; i < _currentLetterDataSo.cT_cumleler_4secenek.Length; i++)
        {
            string sentence = _currentLetterDataSo.cT_cumleler_4secenek[i].Replace("*", _newText);
            sentencesList4.Add(sentence);
        }
        for (int i = 0; i < _currentLetterDataSo.cT_kelimeler_4secenek.Length; i++)
        {
            kelimelerList4.Add(_currentLetterDataSo.cT_kelimeler_4secenek[i]);
        }

        for (int i = 0; i < _currentLetterDataSo.cT_cumleSesler_4secenek.Length; i++)
        {
            sentencesSounds4.Add(_currentLetterDataSo.cT_cumleSesler_4secenek[i]);
        }
    }

    private void LevelThreeGetDataFromSO()
    {
        for (int i = 0; i < _currentLetterDataSo.cT_cumleler_5secenek.Length; i++)
        {
            string sentence = _currentLetterDataSo.cT_cumleler_5secenek[i].Replace("*", _newText);
            sentencesList5.Add(sentence);
        }
        for (int i = 0; i < _currentLetterDataSo.cT_kelimeler_5secenek.Length; i++)
        {
            kelimelerList5.Add(_currentLetterDataSo.cT_kelimeler_5secenek[i]);
        }

        for (int i = 0; i < _currentLetterDataSo.cT_cumleSesler_5secenek.Length; i++)
        {
            sentencesSounds5.Add(_currentLetterDataSo.cT_cumleSesler_5secenek[i]);
        }
    }
    
    private void LevelOne()
    {
        // The sentence, word and sound lists must stay index-aligned. Remove drops the first equal
        // entry, so they stay in step only while entries are distinct.
        _randomWord = Random.Range(0, sentencesList3.Count);
        cumleTamamlamaSlotThree.cumle = sentencesList3[_randomWord];
        cumleTamamlamaSlotThree.wordGroup = kelimelerList3[_randomWord];
        cumleTamamlamaSlotThree.SetSounds(sentencesSounds3[_randomWord], trueSound, falseSound);
        cumleTamamlamaSlotThree.GetWord();
        usedSentencesList3.Add(sentencesList3[_randomWord]);
        sentencesList3.Remove(sentencesList3[_randomWord]);
        
        usedKelimelerList3.Add(kelimelerList3[_randomWord]);
        kelimelerList3.Remove(kelimelerList3[_randomWord]);
        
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
            level3.SetActive(false);
            _isLevel2 = true;
        }
        // There is no count check, so every level-two round needs an entry still left in each
        // list.
        _randomWord = Random.Range(0, sentencesList4.Count);
        cumleTamamalamaSlotFour.cumle = sentencesList4[_randomWord];
        cumleTamamalamaSlotFour.wordGroup = kelimelerList4[_randomWord];
        cumleTamamalamaSlotFour.SetSounds(sentencesSounds4[_randomWord], trueSound, falseSound);
        cumleTamamalamaSlotFour.GetWord();
        usedSentencesList4.Add(sentencesList4[_randomWord]);
        sentencesList4.Remove(sentencesList4[_randomWord]);
        
        usedKelimelerList4.Add(kelimelerList4[_randomWord]);
        kelimelerList4.Remove(kelimelerList4[_randomWord]);
        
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
            level3.SetActive(true);
            // Level-three data is loaded only on the first entry into the level, and it is
            // appended to any inspector entries.
            LevelThreeGetDataFromSO();
            _isLevel3 = true;
        }

        _randomWord = Random.Range(0, sentencesList5.Count);
        
        cumleTamamlamaSlotFive.cumle = sentencesList5[_randomWord];
        cumleTamamlamaSlotFive.wordGroup = kelimelerList5[_randomWord];
        cumleTamamlamaSlotFive.SetSounds(sentencesSounds5[_randomWord], trueSound, falseSound);
        cumleTamamlamaSlotFive.GetWord();
        usedSentencesList5.Add(sentencesList5[_randomWord]);
        sentencesList5.Remove(sentencesList5[_randomWord]);
        
        usedKelimelerList5.Add(kelimelerList5[_randomWord]);
        kelimelerList5.Remove(kelimelerList5[_randomWord]);
        
        usedSentencesSounds5.Add(sentencesSounds5[_randomWord]);
        sentencesSounds5.Remove(sentencesSounds5[_randomWord]);
    }

    void SolvedPuzzle()
    {
        StartCoroutine(SolvedPuzzleDelay());
    }

    IEnumerator SolvedPuzzleDelay()
    {
        // Unlike the sentence-building activity there is no true-feedback animation, only a 1 s
        // pause before the next sentence.
        yield return new WaitForSeconds(1f);
        _fixCount++;
        // The first sentence comes from GenerateSentences. Solves 1 and 2 load level one, solves 3
        // to 5 load level two, solves 6 to 8 load level three, and solve 9 wins.
        switch (_fixCount)
        {
            case < 3:
                LevelOne();
                break;
            case < 6:
                LevelTwo();
                break;
            case < 9:
                LevelThree();
                break;
            case 9:
                GameFinish(winEffect.gameObject, tebriklerSes);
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

    public void NextLevelButton()
    {
        var index = SceneManager.GetActiveScene().buildIndex;
        if (GameManager.instance.letterDataSo[_currentLetterId].isCumleOlusturma)
        {
            // The sentence-building scene is expected at the next build index.
            SceneManager.LoadScene(index + 1);            
        }
    }    

    public void RestartLevel()
    {
        // No health reset is needed before the reload because StartHealth always starts from 3.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void GetLevel(int i)
    {
        // i is a build index.
        SceneManager.LoadScene(i);
    }
}
