/*
 * Holds the state for a panel of syllables and words: slot arrays for one-, two- and
 * three-syllable words, word and syllable lists for each size, and index counters. Awake publishes
 * the component through the static instance. Start and OnDestroy are empty, so nothing in this
 * class reads or changes these fields; other scripts fill and use them.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class HeceveSozcuklerPanel : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so other scripts can reach it from their own Start.
    /// </summary>
    public static HeceveSozcuklerPanel instance;
    public ActivityPanelController activityPanelController;
    public TextMeshProUGUI counterText;
    public AudioSource audioSource;
    public HeceveSozcuklerSlot[] heceveSozcuklerSlots;
    public HeceveSozcuklerSlotIkiHece[] heceveSozcuklerSlots_ikihece;
    public HeceveSozcuklerSlotUcHece[] heceveSozcuklerSlot_ucHece;



    [Space(5)]
    public HeceVeSozcukDoluOne[] heceVeSozcukDoluOnes;
    public HeceVeSozcukDoluTwo[] heceVeSozcukDoluTwos;

    int _slotCount;

    public AudioClip sound;
    float _duration;


    [Header("Tek Heceli")]
    public List<string> tekHeceliList = new List<string>();

    public List<char> tekHarler = new List<char>();
    LetterDataSO _currentLetterDataSo;
    string[] _wordsTekHece;
    int _harf1;
    /// <summary>
    /// The three _harf indices begin at consecutive values 0, 1 and 2.
    /// </summary>
    int _harf2 = 1;
    int _harf3 = 2;
    int _heceIndex;


    int _harf1Dolu;
    /// <summary>
    /// The Dolu counters start at the same 0, 1 and 2 as their _harf counterparts, but they are
    /// kept separately.
    /// </summary>
    int _harf2Dolu = 1;
    int _harf3Dolu = 2;
    int _heceIndexDolu;



    [Header("Iki Heceli")]
    public List<string> ikiheceliList = new List<string>();
    public List<string> ikiHece_heceList = new List<string>();
    string[] _wordsIkiHece;
    public GameObject[] tekHeceSlots;
    public GameObject[] ikiHeceSlots;
    public GameObject[] ucHeceSlots;


    [Header("Uc Heceli")]
    public List<string> ucHeceliList = new List<string>();
    public List<string> ucHece_heceList = new List<string>();
    string[] _wordsUcHece;

    bool _isCompletedIkiHece;
    bool _isCompletedUcHece;

    int _totalCount;
    int _imageCount;
    bool _isButton;

    private void Awake()
    {
        instance = this;
    }
    private void Start()
    {


    }





    private void OnDestroy()
    {
    }
}
