/*
 * Runs a syllable-wheel panel. The spin button calls PickerWheel.Spin and greys itself and the
 * delete button out until the wheel's spin-end callback turns them back on. HeceCarkiButton loads
 * letter data into the wheel and keeps spin locked while the intro instruction clip plays.
 * ClearData is subscribed to LettersManager's back-button event in Start and unsubscribed in
 * OnDestroy. Start also mutes the audio source or not from the "Ses" PlayerPrefs value.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using EasyUI.PickerWheelUI;

public class HeceCarkiPanelController : MonoBehaviour
{
    public TextMeshProUGUI[] wordTexts;
    [SerializeField] private Button uiSpinButton;
    [SerializeField] private PickerWheel pickerWheel;
    public Sprite activeButton;
    public Sprite deactiveButton;
    public Button deleteButton;
    public AudioSource audioSource;
    public AudioClip girisTalimat;

    /// <summary>
    /// Start overwrites this static, so the most recently started panel is the one it points to.
    /// </summary>
    public static HeceCarkiPanelController instance;

    private void Start()
    {
        instance = this;

        LettersManager.OnLetterManagerBackButton += ClearData;
        uiSpinButton.onClick.AddListener(() =>
        {
            uiSpinButton.interactable = false;
            uiSpinButton.image.sprite = deactiveButton;
            deleteButton.interactable = false;
            // The end callback is registered on every click, before Spin is called, so it is in
            // place when the spin finishes.
            pickerWheel.OnSpinEnd(() =>
            {
                uiSpinButton.interactable = true;
                uiSpinButton.image.sprite = activeButton;
                deleteButton.interactable = true;
            });
            pickerWheel.Spin();
        });

        // A value of 0, which is also what GetInt returns for a missing key, unmutes and 1 mutes;
        // any other value leaves mute as set in the Inspector.
        if (PlayerPrefs.GetInt("Ses") == 0)
        {
            audioSource.mute = false;
        }
        else if (PlayerPrefs.GetInt("Ses") == 1)
        {
            audioSource.mute = true;
        }
    }


    private void OnDestroy()
    {
        LettersManager.OnLetterManagerBackButton -= ClearData;
    }
    public void HeceCarkiButton(LetterDataSO data)
    {
        StartCoroutine(CarkDelay(data));
    }

    IEnumerator CarkDelay(LetterDataSO data)
    {
        audioSource.PlayOneShot(girisTalimat);
        uiSpinButton.interactable = false;
        uiSpinButton.image.sprite = deactiveButton;
        pickerWheel.GetData(data);
        // The wait lasts exactly the clip's length, so spin unlocks when the instruction ends; the
        // delete button is not touched here.
        yield return new WaitForSeconds(girisTalimat.length);
        uiSpinButton.interactable = true;
        uiSpinButton.image.sprite = activeButton;
    }

    public void DeleteWord()
    {
        pickerWheel.DeleteWord();
    }

    public void ClearData()
    {
        pickerWheel.ClearData();
        uiSpinButton.interactable = true;
        uiSpinButton.image.sprite = activeButton;
    }

    public void DisabledSpinButton()
    {
        uiSpinButton.interactable = false;
        uiSpinButton.image.sprite = deactiveButton;
    }

    public void ClearScene()
    {
        pickerWheel.ClearData();
        ClearSceneObjects();
    }

    /// <summary>
    /// Children are only deactivated, not destroyed, and spin button state is left as it was.
    /// </summary>
    void ClearSceneObjects()
    {
        foreach (Transform line in pickerWheel.linesParent)
        {
            line.gameObject.SetActive(false);
        }
        foreach (Transform wheelPiece in pickerWheel.wheelPiecesParent)
        {
            wheelPiece.gameObject.SetActive(false);
        }
    }
}
