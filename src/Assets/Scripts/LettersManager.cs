/*
 * Enables or disables nine menu buttons for one letter from the flags in
 * GameManager.instance.letterDataSo at letterId, and can reset their sprites to normal. Start
 * publishes the instance and checks the buttons once, so letterId must already be set.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class LettersManager : MonoBehaviour
{
    public static LettersManager instance;

    int _letterId;

    /// <summary>
    /// Index i of menuButtons matches flag i in CheckButtons, and menuNormal must be at least as
    /// long.
    /// </summary>
    public Button[] menuButtons;
    public Sprite[] menuNormal;
    public Sprite[] menuSelected;

    public AudioSource audioSource;

    public int letterId;

    public static event Action OnLetterManagerBackButton;

    private void Start()
    {
        instance = this;
        CheckButtons();
    }

    void FirstOpenPanelControl()
    {
    }

    /// <summary>
    /// Fixed mapping from flag to button: 0 isSessiHissetirme, 1 isSesiTanima, 2 isEtkinlikZamani,
    /// 3 isOkumaVeYazma, 4 isHeceveSozcukler, 5 isHeceCarki, 6 isSozcukBulma, 7 isCumleler, 8
    /// isMetinler. A false flag disables the button.
    /// </summary>
    void CheckButtons()
    {
        if (GameManager.instance.letterDataSo[letterId].isSessiHissetirme)
        {
            ButtonController(0, true);
        }
        else
        {
            ButtonController(0);
        }

        if (GameManager.instance.letterDataSo[letterId].isSesiTanima)
        {
            ButtonController(1, true);
        }
        else
        {
            ButtonController(1);
        }

        if (GameManager.instance.letterDataSo[letterId].isEtkinlikZamani)
        {
            ButtonController(2, true);
        }
        else
        {
            ButtonController(2);
        }

        if (GameManager.instance.letterDataSo[letterId].isOkumaVeYazma)
        {
            ButtonController(3, true);
        }
        else
        {
            ButtonController(3);
        }

        if (GameManager.instance.letterDataSo[letterId].isHeceveSozcukler)
        {
            ButtonController(4, true);
        }
        else
        {
            ButtonController(4);
        }

        if (GameManager.instance.letterDataSo[letterId].isHeceCarki)
        {
            ButtonController(5, true);
        }
        else
        {
            ButtonController(5);
        }

        if (GameManager.instance.letterDataSo[letterId].isSozcukBulma)
        {
            ButtonController(6, true);
        }
        else
        {
            ButtonController(6);
        }

        if (GameManager.instance.letterDataSo[letterId].isCumleler)
        {
            ButtonController(7, true);
        }
        else
        {
            ButtonController(7);
        }

        if (GameManager.instance.letterDataSo[letterId].isMetinler)
        {
            ButtonController(8, true);
        }
        else
        {
            ButtonController(8);
        }
    }

    /// <summary>
    /// Leaving out b disables the button.
    /// </summary>
    void ButtonController(int i, bool b = false)
    {
        menuButtons[i].interactable = b;
    }

    /// <summary>
    /// Gives every button its sprite from menuNormal.
    /// </summary>
    public void ClearMenuButtonSprite()
    {
        for (int i = 0; i < menuButtons.Length; i++)
        {
            menuButtons[i].image.sprite = menuNormal[i];
        }
    }
}
