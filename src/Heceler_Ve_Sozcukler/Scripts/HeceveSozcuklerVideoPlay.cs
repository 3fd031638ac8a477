/*
 * Steps through the syllable words of the selected letter and shows each one as a spawned slot.
 * Each StartAction call advances _currentWordIndex and splits that word's hecelerKelime on '-'. It
 * then spawns a two- or three-syllable prefab under one of four targetPos anchors and passes the
 * slot its strings, clips and optional picture. Start calls it once, and every completed or
 * finished-audio event from either slot type calls it again, so words chain on their own. Back
 * destroys two slots and calls StartAction to rebuild the previous word, and play/pause switches
 * Time.timeScale between 0 and 1.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class HeceveSozcuklerVideoPlay : MonoBehaviour
{
    public List<string> _videosPath = new List<string>();
    public string uzanti = ".webm";

    public List<float> _videosDelayList = new List<float>();

    public static HeceveSozcuklerVideoPlay instance;
    [Space(5)] public TextMeshProUGUI counterText;

    public Button nextButton;
    public Button backButton;

    [Space(5)]
    public Sprite nextEnabled;

    public Sprite nextDisabled;
    public Sprite backEnabled;
    public Sprite backDisabled;

    /// <summary>
    /// Tells SetDataToSlot which slot component and how many clips to read for the current word.
    /// </summary>
    private bool _isIkiHece = true;
    private LetterDataSO _targetLetterDataSo;
    public AudioSource audioSource;

    private int _currentLetterId;
    /// <summary>
    /// Starts at -1 so the first StartAction lands on anchor 0, and it cycles through anchors 0 to
    /// 3.
    /// </summary>
    private int _currentSlotIndex = -1;
    /// <summary>
    /// Starts at -1 so the first StartAction shows word 0; it indexes both heceler and slotList.
    /// </summary>
    public int _currentWordIndex = -1;

    /// <summary>
    /// Needs at least four anchors, because the slot index wraps only when it reaches 4.
    /// </summary>
    [Space(10)] public Transform[] targetPos;

    public GameObject ikiHeceliSlotPrefab;
    public GameObject ucHeceliSlotPrefab;

    public int totalContentCount;

    public int currentContent;

    /// <summary>
    /// Keeps every spawned slot in word order, hidden ones included, so slotList[i] is expected to
    /// be the slot of word i.
    /// </summary>
    public List<GameObject> slotList;

    private string leftString;
    private string centerString;
    private string rightString;
    private string wordString;

    /// <summary>
    /// Holds the most recently spawned slot, which SetDataToSlot fills in.
    /// </summary>
    private GameObject _clone;

    private AudioClip _leftClip;
    private AudioClip _centerClip;
    private AudioClip _rightClip;
    private AudioClip _clipWord;

    public static System.Action onNextButtonPressed;
    public static System.Action onBackButtonPressed;

    [SerializeField] private Button playPauseButton;
    [SerializeField] private Sprite playImage;
    [SerializeField] private Sprite pauseImage;
    private bool _isPlay;

    private void Awake()
    {
        instance = this;
        // The letter id is read in Awake so that Start can use it to pick the letter data.
        _currentLetterId = GameManager.instance.GetLetter();
    }

    private void Start()
    {
        // These are static events, so any of the four raised by any slot advances to the next
        // word. OnDisable removes the same handlers.
        HeceveSozcuklerSlot.onIkiHeceliSlotCompleted += StartAction;
        UcHeceliSlot.onUcHeceliSlotCompleted += StartAction;

        HeceveSozcuklerSlot.onFinishedAudioClip += StartAction;
        UcHeceliSlot.onFinishedAudioClip += StartAction;

        slotList = new List<GameObject>();
        slotList.Clear();

        _targetLetterDataSo = GameManager.instance.letterDataSo[_currentLetterId];
        totalContentCount = _targetLetterDataSo.heceler.Length;

        // A missing "Ses" key reads as 0 and leaves the sound on. Any value other than 0 or 1
        // leaves mute as it is.
        if (PlayerPrefs.GetInt("Ses") == 0)
        {
            audioSource.mute = false;
        }
        else if (PlayerPrefs.GetInt("Ses") == 1)
        {
            audioSource.mute = true;
        }
        
         StartAction();
    }

    private void OnDisable()
    {
        HeceveSozcuklerSlot.onIkiHeceliSlotCompleted -= StartAction;
        UcHeceliSlot.onUcHeceliSlotCompleted -= StartAction;

        HeceveSozcuklerSlot.onFinishedAudioClip -= StartAction;
        UcHeceliSlot.onFinishedAudioClip -= StartAction;
    }

    private void StartAction()
    {
        // Stops at the last word: with 10 words, index 9 returns without changing anything.
        if (_currentWordIndex >= _targetLetterDataSo.heceler.Length - 1)
        {
            return;
        }

        _currentWordIndex++;

        // These run after the increment, so the counter and buttons show the new word.
        SetCounterText();
        NextButtonState();
        BackButtonState();

        _currentSlotIndex++;

        // When a fifth slot would be placed, every earlier slot is hidden and placement restarts
        // at anchor 0. For example, word 4 hides slots 0 to 3 and uses anchor 0.
        if (_currentSlotIndex == 4)
        {
            for (int i = 0; i < _currentWordIndex; i++)
            {
                slotList[i].SetActive(false);
            }

            _currentSlotIndex = 0;
        }

        // A word such as "ke-le-bek" splits into three parts and uses the three-syllable prefab.
        // Only two and three parts are handled.
        var heceler = _targetLetterDataSo.heceler[_currentWordIndex].hecelerKelime.Split('-');

        if (heceler.Length == 2)
        {
            _isIkiHece = true;
            leftString = heceler[0];
            rightString = heceler[1];
            wordString = leftString + rightString;
            SpawnSlot(ikiHeceliSlotPrefab);
        }
        else if (heceler.Length == 3)
        {
            _isIkiHece = false;
            leftString = heceler[0];
            centerString = heceler[1];
            rightString = heceler[2];

            wordString = leftString + centerString + rightString;
            SpawnSlot(ucHeceliSlotPrefab);
        }

        playPauseButton.image.sprite = pauseImage;
        _isPlay = true;

        SetDataToSlot();
    }

    private void SpawnSlot(GameObject slotObject)
    {
        _clone = Instantiate(slotObject);

        // Passing false keeps the prefab's local layout, so a zero anchoredPosition puts the slot
        // on the anchor.
        _clone.transform.SetParent(targetPos[_currentSlotIndex], false);
        _clone.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        slotList.Add(_clone);
    }

    private void SetDataToSlot()
    {
        if (_isIkiHece)
        {
            // hecelerSes must hold one clip per syllable, in syllable order.
            _leftClip = _targetLetterDataSo.heceler[_currentWordIndex].hecelerSes[0];
            _rightClip = _targetLetterDataSo.heceler[_currentWordIndex].hecelerSes[1];
            _clipWord = _targetLetterDataSo.heceler[_currentWordIndex].heceKelimeSes;

            // If the prefab lacks this component, the slot gets no data.
            _clone.TryGetComponent(out HeceveSozcuklerSlot ss);

            if (ss != null)
            {
                // The picture is passed only when ResimVarsaIsaretle is set.
                if (_targetLetterDataSo.heceler[_currentWordIndex].ResimVarsaIsaretle)
                {
                    ss.SetImage(_targetLetterDataSo.heceler[_currentWordIndex].resim);
                }

                ss.SetHeceler(leftString, rightString, wordString, _targetLetterDataSo.heceler[_currentWordIndex].OzelIsimMi);

                ss.SetAudioClips(_leftClip, _rightClip, _clipWord);
            }
        }
        else if (!_isIkiHece)
        {
            _leftClip = _targetLetterDataSo.heceler[_currentWordIndex].hecelerSes[0];
            _centerClip = _targetLetterDataSo.heceler[_currentWordIndex].hecelerSes[1];
            _rightClip = _targetLetterDataSo.heceler[_currentWordIndex].hecelerSes[2];
            _clipWord = _targetLetterDataSo.heceler[_currentWordIndex].heceKelimeSes;

            _clone.TryGetComponent(out UcHeceliSlot ss);

            if (ss != null)
            {
                if (_targetLetterDataSo.heceler[_currentWordIndex].ResimVarsaIsaretle)
                {
                    ss.SetImage(_targetLetterDataSo.heceler[_currentWordIndex].resim);
                }

                ss.SetHeceler(leftString, centerString, rightString, wordString, _targetLetterDataSo.heceler[_currentWordIndex].OzelIsimMi);

                ss.SetAudioClips(_leftClip, _centerClip, _rightClip, _clipWord);
            }
        }
    }

    private void SetCounterText()
    {
        // Index 2 of 10 words shows "3 / 10".
        counterText.text = (_currentWordIndex + 1) + " / " + totalContentCount;
    }

    public void NextButtonPressed()
    {
        playPauseButton.image.sprite = pauseImage;
        _isPlay = true;
        // Resets the time scale in case the game is paused, then only raises the event; moving to
        // the next word is left to the listeners.
        Time.timeScale = 1f;

        onNextButtonPressed?.Invoke();
    }

    public void BackButtonPressed()
    {
        playPauseButton.image.sprite = pauseImage;
        _isPlay = true;
        Time.timeScale = 1f;
        // A page starts when the index is a multiple of 4. At index 4, slots 0 to 3 are hidden and
        // 0 to 2 shown again, slots 4 and 3 are destroyed, both indices drop to 2, and StartAction
        // rebuilds word 3 on anchor 3.
        var isPageStart = _currentWordIndex % 4 == 0;
        if (isPageStart)
        {
            for (int i = 0; i < _currentWordIndex; i++)
            {
                slotList[i].SetActive(false);
            }

            slotList[_currentWordIndex - 4].SetActive(true);
            slotList[_currentWordIndex - 3].SetActive(true);
            slotList[_currentWordIndex - 2].SetActive(true);
        }

        onBackButtonPressed?.Invoke();

        // Destroys the current slot and the one before it; StartAction then recreates that
        // previous word. At index 6, slots 6 and 5 go, and word 5 is rebuilt on anchor 1.
        Destroy(slotList[_currentWordIndex]);
        slotList.Remove(slotList[_currentWordIndex]);

        _currentWordIndex--;

        Destroy(slotList[_currentWordIndex]);
        slotList.Remove(slotList[_currentWordIndex]);

        _currentWordIndex--;

        if (isPageStart)
        {
            _currentSlotIndex = 2;
        }
        else
        {
            _currentSlotIndex -= 2;
        }

        StartAction();
    }

    private void NextButtonState()
    {
        // Disables Next on the last word.
        if (_currentWordIndex >= totalContentCount - 1)
        {
            nextButton.interactable = false;
            nextButton.image.sprite = nextDisabled;
        }
        else if (_currentWordIndex < totalContentCount - 1)
        {
            nextButton.interactable = true;
            nextButton.image.sprite = nextEnabled;
        }
    }

    private void BackButtonState()
    {
        // Disables Back on the first word.
        if (_currentWordIndex == 0)
        {
            backButton.interactable = false;
            backButton.image.sprite = backDisabled;
        }
        else if (_currentWordIndex > 0)
        {
            backButton.interactable = true;
            backButton.image.sprite = backEnabled;
        }
    }

    /// <summary>
    /// Removes the clicked slot and steps both indices back by one without spawning anything, so
    /// the next StartAction puts the same word index on the same anchor.
    /// </summary>
    public void PressedAnySlot(GameObject slot)
    {
        slotList.Remove(slot);

        Destroy(slot);

        _currentWordIndex--;
        _currentSlotIndex--;

        SetCounterText();
        NextButtonState();
        BackButtonState();
    }

    public void GetScene(int i)
    {
        // Restores normal time before loading by build index so the new scene does not start
        // frozen.
        Time.timeScale = 1f;
        SceneManager.LoadScene(i);
    }

    /// <summary>
    /// Pausing sets Time.timeScale to 0, which halts all scaled-time updates in the game, and
    /// resuming sets it back to 1.
    /// </summary>
    public void PlayPauseButton()
    {
        if (_isPlay)
        {
            playPauseButton.image.sprite = playImage;
            _isPlay = false;

            Time.timeScale = 0f;
        }
        else
        {
            playPauseButton.image.sprite = pauseImage;
            _isPlay = true;

            Time.timeScale = 1f;
        }
    }
}
