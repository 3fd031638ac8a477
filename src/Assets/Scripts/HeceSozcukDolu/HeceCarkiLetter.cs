/*
 * Looks up the current letter's data in GameManager and passes it once to the wheel panel
 * controller when the scene starts.
 */
using EasyUI.PickerWheelUI;
using TMPro;
using UnityEngine;

public class HeceCarkiLetter : MonoBehaviour
{
    public LetterDataSO[] letterDataSOs;
    LetterDataSO _targetLetterData;
    int _index;
    public HeceCarkiPanelController heceCarkiPanelController;

    int _currentLetterId;

    private void Awake()
    {
        // Read in Awake so the id is already set when Start indexes letterDataSo with it.
        _currentLetterId = GameManager.instance.GetLetter();
    }
    private void Start()
    {
        _targetLetterData = GameManager.instance.letterDataSo[_currentLetterId];
       
        heceCarkiPanelController.HeceCarkiButton(_targetLetterData);
    }
}
