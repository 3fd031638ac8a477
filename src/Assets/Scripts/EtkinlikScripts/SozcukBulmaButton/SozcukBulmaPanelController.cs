/*
 * Runs a listen-and-pick word game for the letter that GameManager reports. Start loads that
 * letter's comma-separated words and their matching clips. After the intro button and intro clip,
 * ChooseMusicInMusicList plays a random clip and writes its word into a random slot among
 * distractor words. Waves 1–3 use three slots, 4–6 use four and 7–9 use five. ButtonChoose
 * compares the pressed slot index with the hidden correct one, then either refills the slot lists
 * and advances or costs one of three lives. Reaching wave 10 wins and losing the last life ends
 * the game, and OnSozcukBulma broadcasts false while feedback or an end screen shows and true when
 * play resumes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class SozcukBulmaPanelController : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the most recent instance, giving other scripts static access to this panel.
    /// </summary>
    public static SozcukBulmaPanelController instance;

    /// <summary>
    /// Raised with false when feedback or an end screen starts and with true when feedback ends or
    /// a game is set up.
    /// </summary>
    public static event Action<bool> OnSozcukBulma;

    /// <summary>
    /// Slots of the three-option panel still free this wave; ChooseMusicInMusicList removes the
    /// slot holding the answer, so later indices shift down by one after that.
    /// </summary>
    public List<TextMeshProUGUI> threeTextsList = new List<TextMeshProUGUI>();
    /// <summary>
    /// Snapshot of the full inspector slot list taken on first setup, used to refill threeTextsList
    /// after each correct answer; the four and five lists follow the same pattern.
    /// </summary>
    private List<TextMeshProUGUI> _startThreeTextsList = new List<TextMeshProUGUI>();

    public List<TextMeshProUGUI> fourTextsList = new List<TextMeshProUGUI>();
    private List<TextMeshProUGUI> _startFourTextsList = new List<TextMeshProUGUI>();

    public List<TextMeshProUGUI> fiveTextsList = new List<TextMeshProUGUI>();
    private List<TextMeshProUGUI> _startFiveTextsList = new List<TextMeshProUGUI>();
    
    public List<string> newWordList = new List<string>();
    /// <summary>
    /// Trimmed words from the letter data; word i must belong to clip i in musicList, because both
    /// lists are read and shrunk with the same random index.
    /// </summary>
    public List<string> wordList = new List<string>();
    public List<AudioClip> musicList = new List<AudioClip>();
    /// <summary>
    /// Clips already asked, moved out of musicList so that no clip repeats within a game.
    /// </summary>
    public List<AudioClip> foundMusicList = new List<AudioClip>();

    public List<TextMeshProUGUI> usedThreeText = new List<TextMeshProUGUI>();
    public List<TextMeshProUGUI> usedFourText = new List<TextMeshProUGUI>();
    public List<TextMeshProUGUI> usedFiveText = new List<TextMeshProUGUI>();

    /// <summary>
    /// Every word asked so far, in order; four- and five-slot waves draw distractors from it, and
    /// while slots are filled its last entry is the current answer.
    /// </summary>
    public List<string> usedWordList = new List<string>();

    private LetterDataSO _currentLetterDataSo;
    /// <summary>
    /// Selects which entry of sozcukBulmaKelimeler is split into words; it is private and never
    /// assigned here, so it stays 0.
    /// </summary>
    private int _index;

    public string[] words;

    public GameObject trueAction;
    public GameObject falseAction;
    /// <summary>
    /// Question counter: 0 before play, 1–3 three slots, 4–6 four, 7–9 five, 10 means the game is
    /// won.
    /// </summary>
    private int _wave;

    public GameObject[] healths;
    private int _healthCount;
    private int _levelCount;

    public GameObject treeObject;
    public GameObject fourObject;
    public GameObject fiveObject;

    [Space(5)] public AudioSource audioSource;
    public AudioClip trueSound;
    public AudioClip falseSound;

    public AudioClip sureBittiSes;
    public AudioClip hakkinBittiSes;
    public AudioClip tebriklerSes;

    /// <summary>
    /// _randomMusic indexes both musicList and wordList; _currentButton is the answer's index in
    /// the slot list before that slot is removed, and ButtonChoose compares pressed indices against
    /// it.
    /// </summary>
    private int _randomMusic;
    private int _currentButton;

    public GameObject winEffect;
    public GameObject gameOverEffect;

    public Button nextButton;
    public Button backButton;
    public Button soundButton;

    [Space(5)] public Sprite nextDisabled;
    public Sprite nextEnabled;

    [Space(5)] public Sprite backDisabled;
    public Sprite backEnabled;

    [Space(5)] public Sprite soundDisabled;
    public Sprite soundEnabled;

    public TextMeshProUGUI levelText;

    public GameObject mask;
    [SerializeField] private GameObject maskLevelEnd;

    // İlk Açılan Panel
    [Space(5)] public GameObject etkinlikBaslat_1;
    [Space(5)] public AudioClip girisSes;

    public Button[] replayButtons;

    /// <summary>
    /// Clip of the current question, replayed by PlaySound.
    /// </summary>
    private AudioClip _buttonSes;

    private bool _isGameWin;

    private bool _isGameStart;

    private int _currentLetterId;
    [SerializeField] private GameObject sayfaAltParent;
    [SerializeField] private GameObject kazanincaIleriButton;
    [SerializeField] private GameObject kazanincaMenuButton;

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        _currentLetterId = GameManager.instance.GetLetter();

        etkinlikBaslat_1.SetActive(true);

        // "Ses" 0 unmutes and 1 mutes; any other stored value leaves mute as it is set in the
        // scene.
        if (PlayerPrefs.GetInt("Ses") == 0)
        {
            audioSource.mute = false;
        }
        else if (PlayerPrefs.GetInt("Ses") == 1)
        {
            audioSource.mute = true;
        }

        // Prepare the board now; the first question only comes after EtkinlikBaslatButton.
        SozcukBulmaButton();
    }

    /// <summary>
    /// Hooked to the intro panel: hides it and plays the intro before the first question.
    /// </summary>
    public void EtkinlikBaslatButton()
    {
        etkinlikBaslat_1.SetActive(false);
        StartCoroutine(StartGame());
    }

    /// <summary>
    /// Resets the panel for a new game and loads the letter's data, leaving _wave at 0 so that no
    /// slot is filled until StartGame runs.
    /// </summary>
    private void SozcukBulmaButton()
    {
        mask.SetActive(true);
        maskLevelEnd.SetActive(false);
        _wave = 0;
        winEffect.SetActive(false);
        gameOverEffect.SetActive(false);
        
        trueAction.SetActive(false);
        falseAction.SetActive(false);

        OnSozcukBulma?.Invoke(true);

        _currentLetterDataSo = GameManager.instance.letterDataSo[_currentLetterId];

        // The entry is one comma-separated string, e.g. "a, b ,c" splits into "a", " b ", "c",
        // which the Trim below turns into a, b, c.
        words = _currentLetterDataSo.sozcukBulmaKelimeler[_index].Split(',');

        // Clips are appended in order, so clip k pairs with word k.
        for (int k = 0; k < _currentLetterDataSo.sozcukBulmaSesler.Length; k++)
        {
            musicList.Add(_currentLetterDataSo.sozcukBulmaSesler[k]);
        }

        for (var i = 0; i < words.Length; i++)
        {
            wordList.Add(words[i].Trim());
        }

        #region TextList Control
        
        // The first call copies the inspector slots into the snapshot; later calls append the
        // snapshot back onto the working list.
        if (_startThreeTextsList.Count == 0)
        {
            for (int i = 0; i < threeTextsList.Count; i++)
            {
                _startThreeTextsList.Add(threeTextsList[i]);
            }
        }
        else
        {
            for (int i = 0; i < _startThreeTextsList.Count; i++)
            {
                threeTextsList.Add(_startThreeTextsList[i]);
            }
        }

        if (_startFourTextsList.Count == 0)
        {
            for (int i = 0; i < fourTextsList.Count; i++)
            {
                _startFourTextsList.Add(fourTextsList[i]);
            }
        }
        else
        {
            for (int i = 0; i < _startFourTextsList.Count; i++)
            {
                fourTextsList.Add(_startFourTextsList[i]);
            }
        }

        if (_startFiveTextsList.Count == 0)
        {
            for (int i = 0; i < fiveTextsList.Count; i++)
            {
                _startFiveTextsList.Add(fiveTextsList[i]);
            }
        }
        else
        {
            for (int i = 0; i < _startFiveTextsList.Count; i++)
            {
                fiveTextsList.Add(_startFiveTextsList[i]);
            }
        }

        #endregion

        StartHealth();

        BackNextButtonsState();

        SetLevelText(1);

        // One activity hides the page bar and offers the menu on winning, while two shows the bar
        // and a next button; other totals leave these objects unchanged.
        if (_currentLetterDataSo.sozcukBulmaToplamEtkinlikSayisi == 1)
        {
            sayfaAltParent.SetActive(false);
            kazanincaMenuButton.SetActive(true);
            kazanincaIleriButton.SetActive(false);
        }
        else if (_currentLetterDataSo.sozcukBulmaToplamEtkinlikSayisi == 2)
        {
            sayfaAltParent.SetActive(true);
            kazanincaMenuButton.SetActive(false);
            kazanincaIleriButton.SetActive(true);
        }
    }

    /// <summary>
    /// Keeps the mask up for the intro clip's length, then removes it and asks the first question.
    /// </summary>
    IEnumerator StartGame()
    {
        audioSource.PlayOneShot(girisSes);
        yield return new WaitForSeconds(girisSes.length);
        mask.SetActive(false);
        _isGameStart = true;

        ChooseMusicInMusicList();
    }

    private void StartHealth()
    {
        _healthCount = 3;
        // GameManager receives the life count together with the letter's lowercase form.
        GameManager.instance.SetSozcukBulmaHealth(3, GameManager.instance.letterDataSo[_currentLetterId].harf_kucuk);

        foreach (var health in healths)
        {
            health.SetActive(true);
        }
    }

    private void BackNextButtonsState()
    {
        backButton.interactable = false;
        backButton.image.sprite = backDisabled;

        // Next is enabled only when isHeceBirlestirmeEt2 is set, the same flag that NextButton
        // checks.
        if (GameManager.instance.letterDataSo[_currentLetterId].isHeceBirlestirmeEt2)
        {
            NextButtonState(true, nextEnabled);
        }
        else
        {
            NextButtonState(false, nextDisabled);
        }
    }

    private void SetLevelText(int count)
    {
        int toplamEtkinlikSayisi = GameManager.instance.letterDataSo[_currentLetterId]
            .sozcukBulmaToplamEtkinlikSayisi;
        // Shows e.g. "1 / 2"; it is only called with 1 here.
        levelText.text = count.ToString() + " / " + toplamEtkinlikSayisi.ToString();
    }

    private void NextButtonState(bool b, Sprite s)
    {
        nextButton.interactable = b;
        nextButton.image.sprite = s;
    }

    /// <summary>
    /// Advances one wave: it picks a random unasked clip and its word, writes the word into a
    /// random slot, and fills the other slots with distractors. At least nine words with matching
    /// clips are needed, because wave 8 still reads a fresh distractor from wordList and wave 9
    /// still removes one clip.
    /// </summary>
    private void ChooseMusicInMusicList()
    {
        _wave++;

        if (_wave < 4)
        {
            treeObject.SetActive(true);
            fourObject.SetActive(false);
            fiveObject.SetActive(false);

            _randomMusic = Random.Range(0, musicList.Count);
            _currentButton = Random.Range(0, threeTextsList.Count);
            _buttonSes = musicList[_randomMusic];

            threeTextsList[_currentButton].text = wordList[_randomMusic];
            usedWordList.Add(wordList[_randomMusic]);
            // Remove by value drops the first equal word, so wordList stays aligned with
            // musicList, which loses the same index at the end of this method, only while the
            // words are distinct.
            wordList.Remove(wordList[_randomMusic]);

            usedThreeText.Add(threeTextsList[_currentButton]);
            // Taking the answer's slot out leaves the two other slots at indices 0 and 1 for
            // distractors.
            threeTextsList.Remove(threeTextsList[_currentButton]);

            int randomText1 = Random.Range(0, wordList.Count);
            int randomText2 = Random.Range(1, wordList.Count);
            
            // Distractors come from unasked words: index 0 and a random index from 1 up, since the
            // upper bound of Range is exclusive, so the two never share an index.
            threeTextsList[0].text = wordList[0];
            threeTextsList[1].text = wordList[randomText2];

            float delay = 1f;

            // Wave 1 follows the intro. Later waves come right after a correct answer, whose
            // feedback lasts 1.5 s, so their clip waits 2 s and starts after that feedback.
            if (_wave == 1)
            {
                delay = 1f;
                _levelCount = 1;
            }
            else
            {
                delay = 2f;
            }

            StartCoroutine(PlaySoundInList(_buttonSes, delay));
        }
        else if (_wave > 3 && _wave < 7)
        {
            treeObject.SetActive(false);
            fourObject.SetActive(true);
            fiveObject.SetActive(false);

            _randomMusic = Random.Range(0, musicList.Count);
            _currentButton = Random.Range(0, fourTextsList.Count);
            _buttonSes = musicList[_randomMusic];

            fourTextsList[_currentButton].text = wordList[_randomMusic];
            usedWordList.Add(wordList[_randomMusic]);
            wordList.Remove(wordList[_randomMusic]);

            usedFourText.Add(fourTextsList[_currentButton]);
            fourTextsList.Remove(fourTextsList[_currentButton]);

            int randomText1 = Random.Range(0, wordList.Count);
            int randomText2 = Random.Range(1, wordList.Count);
            // Range(1, Count-1) skips index 0 and the last entry, which is the current answer; at
            // wave 4 Count is 4, giving index 1 or 2.
            int randomText3 = Random.Range(1, usedWordList.Count-1);

            // Slots 0 and 1 take the first and last unasked words, and slot 2 takes an earlier
            // answer.
            fourTextsList[0].text = wordList[0];
            fourTextsList[1].text = wordList[wordList.Count-1];
            fourTextsList[2].text = usedWordList[randomText3];

            StartCoroutine(PlaySoundInList(_buttonSes, 2f));

            if (_wave == 4)
            {
                _levelCount = 2;
            }
        }
        else if (_wave > 6 && _wave < 10)
        {
            treeObject.SetActive(false);
            fourObject.SetActive(false);
            fiveObject.SetActive(true);

            _randomMusic = Random.Range(0, musicList.Count);
            _currentButton = Random.Range(0, fiveTextsList.Count);
            _buttonSes = musicList[_randomMusic];

            fiveTextsList[_currentButton].text = wordList[_randomMusic];
            usedWordList.Add(wordList[_randomMusic]);
            wordList.Remove(wordList[_randomMusic]);

            usedFiveText.Add(fiveTextsList[_currentButton]);
            fiveTextsList.Remove(fiveTextsList[_currentButton]);

            int randomText1 = Random.Range(0, wordList.Count);
            int randomText2 = Random.Range(0, usedWordList.Count);
            int randomText3 = Random.Range(1, 4);
            // Index 4 up to Count-2 avoids the current answer at the end of the list; at wave 7
            // Count is 7, giving 4 or 5, and at wave 8 it gives 4 to 6.
            int randomText4 = Random.Range(4, usedWordList.Count-1);

            // Wave 9 takes every distractor from the first four answers, none of which is the
            // current answer at index 8.
            if (_wave < 9)
            {
                fiveTextsList[0].text = wordList[randomText1];
                fiveTextsList[1].text = usedWordList[0];
                fiveTextsList[2].text = usedWordList[randomText3];
                fiveTextsList[3].text = usedWordList[randomText4];
            }
            else
            {
                fiveTextsList[0].text = usedWordList[1];
                fiveTextsList[1].text = usedWordList[0];
                fiveTextsList[2].text = usedWordList[2];
                fiveTextsList[3].text = usedWordList[3];
            }
            

            StartCoroutine(PlaySoundInList(_buttonSes, 2f));

            if (_wave == 7)
            {
                _levelCount = 3;
            }
        }

        // At wave 10 none of the branches above ran, so nothing is picked and the game is won.
        if (_wave == 10)
        {
            _isGameWin = true;
            GameFinish(winEffect, tebriklerSes);
        }
        else if (_wave < 10)
        {
            // Removing the clip at the same index keeps musicList aligned with the shortened
            // wordList.
            foundMusicList.Add(musicList[_randomMusic]);
            musicList.Remove(musicList[_randomMusic]);
        }
    }

    /// <summary>
    /// Called by slot buttons with their index in the full inspector slot list of the current
    /// panel. A match starts feedback, restores the full slot list and advances, while a miss costs
    /// a life. At wave 10 presses do nothing.
    /// </summary>
    public void ButtonChoose(int value)
    {
        if (_wave < 4)
        {
            if (value == _currentButton)
            {
                StartCoroutine(ActionTrueMethod());

                // The refill must come before ChooseMusicInMusicList, which removes one slot from
                // this list.
                threeTextsList.Clear();
                usedThreeText.Clear();
                for (int i = 0; i < _startThreeTextsList.Count; i++)
                {
                    threeTextsList.Add(_startThreeTextsList[i]);
                }

                ChooseMusicInMusicList();
            }
            else
            {
                ActionFalseMethod();
                HealthDecrease();
            }
        }
        else if (_wave > 3 && _wave < 7)
        {
            if (value == _currentButton)
            {
                StartCoroutine(ActionTrueMethod());

                fourTextsList.Clear();
                usedFourText.Clear();
                for (int i = 0; i < _startFourTextsList.Count; i++)
                {
                    fourTextsList.Add(_startFourTextsList[i]);
                }

                ChooseMusicInMusicList();
            }
            else
            {
                ActionFalseMethod();
                HealthDecrease();
            }
        }
        else if (_wave > 6 && _wave < 10)
        {
            if (value == _currentButton)
            {
                StartCoroutine(ActionTrueMethod());

                fiveTextsList.Clear();
                usedFiveText.Clear();
                for (int i = 0; i < _startFiveTextsList.Count; i++)
                {
                    fiveTextsList.Add(_startFiveTextsList[i]);
                }

                ChooseMusicInMusicList();
            }
            else
            {
                ActionFalseMethod();
                HealthDecrease();
            }
        }
    }

    /// <summary>
    /// Broadcasts false, shows the correct overlay and plays its sound for 1.5 s, then broadcasts
    /// true and hides the overlay.
    /// </summary>
    IEnumerator ActionTrueMethod()
    {
        OnSozcukBulma?.Invoke(false);
        trueAction.SetActive(true);
        audioSource.PlayOneShot(trueSound);
        yield return new WaitForSeconds(1.5f);
        OnSozcukBulma?.Invoke(true);
        trueAction.SetActive(false);
    }

    private void ActionFalseMethod()
    {
        OnSozcukBulma?.Invoke(false);
        falseAction.SetActive(true);
        audioSource.PlayOneShot(falseSound);
        // From() makes the overlay grow from zero to its current scale over 1.5 s; on completion
        // it broadcasts true and hides the overlay.
        falseAction.transform.DOScale(Vector3.zero, 1.5f).From().OnComplete(() =>
        {
            OnSozcukBulma?.Invoke(true);
            falseAction.SetActive(false);
        });
    }

    /// <summary>
    /// Hearts go out from index 2 down to 0, and reaching zero ends the game; the count guard keeps
    /// the count from going below zero on later misses.
    /// </summary>
    private void HealthDecrease()
    {
        if (_healthCount > 0)
        {
            _healthCount--;
            GameManager.instance.SetSozcukBulmaHealth(_healthCount,
                GameManager.instance.letterDataSo[_currentLetterId].harf_kucuk);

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
                GameFinish(gameOverEffect.gameObject, hakkinBittiSes);
            }
        }
    }

    IEnumerator PlaySoundInList(AudioClip clip, float delay)
    {
        yield return new WaitForSeconds(delay);
        audioSource.PlayOneShot(clip);
    }

    /// <summary>
    /// Replays the current question's clip and keeps the sound button disabled for the clip's
    /// length, so replays cannot be stacked.
    /// </summary>
    public void PlaySound()
    {
        audioSource.PlayOneShot(_buttonSes);
        StartCoroutine(DisabledSoundButton());
    }

    IEnumerator DisabledSoundButton()
    {
        soundButton.interactable = false;
        soundButton.image.sprite = soundDisabled;
        yield return new WaitForSeconds(_buttonSes.length);
        soundButton.interactable = true;
        soundButton.image.sprite = soundEnabled;
    }
    

    /// <summary>
    /// Shared by winning and losing: raises the end mask, broadcasts false, shows the given effect
    /// and sound, and keeps the replay buttons off until that sound ends.
    /// </summary>
    private void GameFinish(GameObject effect, AudioClip ses)
    {
        maskLevelEnd.SetActive(true);
        _isGameStart = false;
        OnSozcukBulma?.Invoke(false);
        effect.SetActive(true);
        audioSource.PlayOneShot(ses);
        StartCoroutine(EnabledReplayButtons(ses.length));
    }

    IEnumerator EnabledReplayButtons(float time)
    {
        foreach (var button in replayButtons)
        {
            button.interactable = false;
        }
        
        yield return new WaitForSeconds(time);
        foreach (var button in replayButtons)
        {
            button.interactable = true;
        }
    }
    
    /// <summary>
    /// Loads the next scene in build order, but only when isHeceBirlestirmeEt2 is set.
    /// </summary>
    public void NextButton()
    {
        int currentSceneIndex = SceneManager.GetActiveScene().buildIndex;
        if (GameManager.instance.letterDataSo[_currentLetterId].isHeceBirlestirmeEt2)
        {
            SceneManager.LoadScene(currentSceneIndex + 1);
        }
    }

    /// <summary>
    /// Reloads the active scene, so Start runs again on a new panel.
    /// </summary>
    public void RestartLevel()
    {
        int currentSceneIndex = SceneManager.GetActiveScene().buildIndex;

        if (GameManager.instance.letterDataSo[_currentLetterId].isHeceBirlestirmeEt2)
        {
            SceneManager.LoadScene(currentSceneIndex);
        }
        else
        {
            SceneManager.LoadScene(currentSceneIndex);
        }
    }

    /// <summary>
    /// Loads the scene with build index i.
    /// </summary>
    public void GetLevel(int i)
    {
        SceneManager.LoadScene(i);
    }
}
