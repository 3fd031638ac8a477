/*
 * Keeps a static handle to the last-awakened instance; SetLetterData records a letter index,
 * fetches that entry from GameManager.instance.letterDataSo and saves the index in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.Video;
using UnityEngine.UI;

public class ActivityPanelController : MonoBehaviour
{
    public static ActivityPanelController instance;


    [HideInInspector] public LetterDataSO targetLetterDataSo;
    int _targetLetter;

    [Header("Ilk Panel")]
    public Image firstPanelBackground;
    public VideoPlayer videoPlayer;

    private void Awake()
    {
        instance = this;
    }
    public void SetLetterData(int id)
    {
        _targetLetter = id;
        targetLetterDataSo = GameManager.instance.letterDataSo[id];
        PlayerPrefs.SetInt("LetterData", id);
    }

}
