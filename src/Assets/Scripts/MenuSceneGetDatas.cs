/*
 * Sets up a letter's menu screen: it shows the selected letter, passes its id to LettersManager
 * and shows the renkliHeceler state on a toggle button. The activity buttons load the first scene
 * whose flag is set for that letter, using build indices set in the inspector. The toggle plays
 * its sprite frames forward or backward before flipping GameManager.instance.renkliHeceler.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuSceneGetDatas : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI _harfText;
    [SerializeField] private LettersManager _lettersManager;

    /// <summary>
    /// Build indices of the scenes each button can open; they must match the build order.
    /// </summary>
    [Header("Level Index")] [Header("Etkinlik Zamani Levellari")] [SerializeField]
    int etZamani1 = 5;

    [SerializeField] int etZamani2 = 6;
    [SerializeField] int etZamani3 = 7;

    [Space(8)] [Header("Sozcuk Bulma Levellari")] [SerializeField]
    int sozcukBulma1 = 11;

    [SerializeField] int sozcukBulma2 = 12;

    [Space(8)] [Header("Cumleler Levellari")] [SerializeField]
    int cumleTamamlama1 = 13;

    [SerializeField] int cumleOlusturma2 = 14;


    [Space(8)] [Header("Renkli Heceler")] [SerializeField]
    private Button renkliHecelerButton;

    /// <summary>
    /// Toggle animation frames: index 0 is shown when renkliHeceler is off and the last frame when
    /// it is on.
    /// </summary>
    [SerializeField] private Sprite[] renkliHecelerButtonResimler;
    int _letterId;


    private void Awake()
    {
        _letterId = GameManager.instance.GetLetter();
        _harfText.text = GameManager.instance.letterDataSo[_letterId].harf_kucuk + " " +
                         GameManager.instance.letterDataSo[_letterId].harf_buyuk;
        _lettersManager.letterId = _letterId;
        if (!GameManager.instance.renkliHeceler)
        {
            renkliHecelerButton.image.sprite = renkliHecelerButtonResimler[0];
        }
        else { renkliHecelerButton.image.sprite = renkliHecelerButtonResimler[renkliHecelerButtonResimler.Length - 1]; }
    }

    public void GetScene(int id)
    {
        SceneManager.LoadScene(id);
    }

    public void EtkinlikZamaniButton()
    {
        // The flags are checked in order, so the earliest available activity opens; if none of the
        // three flags is set, nothing loads.
        if (GameManager.instance.letterDataSo[_letterId].isEtkinlik1)
        {
           SceneManager.LoadScene(etZamani1);
        }
        else if (GameManager.instance.letterDataSo[_letterId].isEtkinlik2)
        {
           SceneManager.LoadScene(etZamani2);
        }
        else if (GameManager.instance.letterDataSo[_letterId].isEtkinlik3)
        {
           SceneManager.LoadScene(etZamani3);
        }
        
    }

    public void SozcukBulmaButton()
    {
        // The second scene loads only when the first flag is off; with neither flag set, nothing
        // loads.
        if (GameManager.instance.letterDataSo[_letterId].isSozcukBulmaEt1)
        {
            SceneManager.LoadScene(sozcukBulma1);
        }
        else if (GameManager.instance.letterDataSo[_letterId].isHeceBirlestirmeEt2)
        {
            SceneManager.LoadScene(sozcukBulma2);
        }
    }

    public void CumlelerButton()
    {
        if (GameManager.instance.letterDataSo[_letterId].isCumleTamamlama)
        {
            SceneManager.LoadScene(cumleTamamlama1);

        }
        else if (GameManager.instance.letterDataSo[_letterId].isCumleOlusturma)
        {
            SceneManager.LoadScene(cumleOlusturma2);
        }
    }

    public void RenkliHecelerPressed()
    {
        // The flag changes only after the last frame, so a second press during the animation still
        // sees the old value and starts the same direction again.
        if (!GameManager.instance.renkliHeceler)
        {
            StartCoroutine(RenkliHeceAnimation());
            
        }
        else if(GameManager.instance.renkliHeceler)
        {
            StartCoroutine(RenksizHeceAnimation());
        }
    }

    IEnumerator RenkliHeceAnimation()
    {
        // Each frame shows for 0.025 seconds, so 10 frames take about 0.25 seconds.
        for (int i = 0; i < renkliHecelerButtonResimler.Length; i++)
        {
            renkliHecelerButton.image.sprite = renkliHecelerButtonResimler[i];
            yield return new WaitForSeconds(0.025f);
        }
        GameManager.instance.renkliHeceler = true;
    }

    IEnumerator RenksizHeceAnimation()
    {
        for (int i = renkliHecelerButtonResimler.Length-1; i > -1; i--)
        {
            renkliHecelerButton.image.sprite = renkliHecelerButtonResimler[i];
            yield return new WaitForSeconds(0.025f);
        }
        GameManager.instance.renkliHeceler = false;

    }
    public void SesiHissettirme()
    {
        PlayerPrefs.SetInt("SesiHis",0);
    }
    public void OkumaVeYazma()
    {
        PlayerPrefs.SetInt("OkumaYazma",0);
    }
}
