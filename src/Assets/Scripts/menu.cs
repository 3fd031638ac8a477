/*
 * Runs a two-panel menu: Start clears earlier choice keys in PlayerPrefs, syncs the sound and
 * music toggles from the acik flags on the "sesKaynagi" and "muzikKaynagi" objects, and shrinks
 * the karanlik overlay away. The operation buttons each flip a bool, swap a checkbox sprite, add
 * or delete a PlayerPrefs key and adjust secim_sayisi, while zorluk_butonlari writes the "zorluk"
 * key. Oyna_btn loads the next scene by build index only when both are set, and otherwise shows a
 * popup. All tweens are appended to the one sequence squ created in Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

public class menu : MonoBehaviour
{
    /// <summary>
    /// Local copy of Muzik.acik, set in Start and flipped by muzik_btn.
    /// </summary>
    bool muzik;
    /// <summary>
    /// Indices 0 to 3 are the four operation checkboxes; indices from 4 up are difficulty
    /// checkboxes, matched to the deger passed to zorluk_butonlari.
    /// </summary>
    [SerializeField] private Image[] tik_kutulari;
    [SerializeField] private Sprite tikli_kutu;
    [SerializeField] private Sprite tiksiz_kutu;
    [SerializeField] private Sprite ses_tikli_kutu;
    [SerializeField] private Sprite ses_tiksiz_kutu;
    [SerializeField] private Image ses_bton;
    [SerializeField] private Image ses_bton2;
    [SerializeField] private RectTransform menu_pnl;
    [SerializeField] private RectTransform zorluk_pnl;
    [SerializeField] private RectTransform karanlik;
    /// <summary>
    /// Counts the operations currently ticked; its starting value comes from the inspector, and
    /// Start does not reset it.
    /// </summary>
    [SerializeField] private int secim_sayisi;
    [SerializeField] private AudioClip butonSesi;
    /// <summary>
    /// Tick state of each operation button, all false at start to match the keys deleted in Start.
    /// </summary>
    bool carp, bol, topla, cikar;

    Sequence squ;
    public Sprite muzik_tikli_kutu, muzik_tiksiz_kutu;
    public Image muzik_bton;
    public Image muzik_bton2;
    bool ses;
    public GameObject popUpislem;
    public GameObject popUpzorluk;
    bool zorlukSecildi;


    private void Start()
    {

        GameObject.Find("muzikKaynagi").GetComponent<AudioSource>().volume = 0.3f;

        // When the "Oyunacildi" key is present it is removed, and the panels are placed directly
        // where OyunaBasla_btn would slide them, so the difficulty panel shows at once.
        if (PlayerPrefs.HasKey("Oyunacildi"))
        {
            PlayerPrefs.DeleteKey("Oyunacildi");
            menu_pnl.anchoredPosition = new Vector2(-1920, 0);
            zorluk_pnl.gameObject.SetActive(true);
            zorluk_pnl.anchoredPosition = Vector2.zero;
        }
        squ = DOTween.Sequence();
        // Clearing these keys makes Oyna_btn's checks depend only on choices made in this visit to
        // the menu.
        PlayerPrefs.DeleteKey("çarpma");
        PlayerPrefs.DeleteKey("bölme");
        PlayerPrefs.DeleteKey("toplama");
        PlayerPrefs.DeleteKey("çıkarma");
        PlayerPrefs.DeleteKey("zorluk");
        // The overlay scales to zero over 0.5 s to reveal the menu; Oyna_btn scales it back to one
        // before changing scene.
        squ.Append(karanlik.DOScale(Vector3.zero, 0.5f));
        // Both sound buttons get the same sprite so the two copies stay in step.
        if (GameObject.Find("sesKaynagi").GetComponent<ses>().acik == true)
        {
            ses_bton.sprite = ses_tikli_kutu;
            ses_bton2.sprite = ses_tikli_kutu;
            ses = true;
        }
        else
        {
            ses_bton.sprite = ses_tiksiz_kutu;
            ses_bton2.sprite = ses_tiksiz_kutu;
            ses = false;
        }
        if (GameObject.Find("muzikKaynagi").GetComponent<Muzik>().acik == true)
        {
            muzik_bton.sprite = muzik_tikli_kutu;
            muzik_bton2.sprite = muzik_tikli_kutu;
            muzik = true;
        }
        else
        {
            muzik_bton.sprite = muzik_tiksiz_kutu;
            muzik_bton2.sprite = muzik_tiksiz_kutu;
            muzik = false;
        }
    }
    /// <summary>
    /// Flips music on or off, updates both buttons, plays or stops the AudioSource and writes
    /// Muzik.acik so the next Start reads the same state.
    /// </summary>
    public void muzik_btn()
    {
        muzik = !muzik;
        if (muzik)
        {
            muzik_bton.sprite = muzik_tikli_kutu;
            muzik_bton2.sprite = muzik_tikli_kutu;
            GameObject.Find("muzikKaynagi").GetComponent<AudioSource>().Play();
            GameObject.Find("muzikKaynagi").GetComponent<Muzik>().acik = true;
        }
        if (!muzik)
        {
            muzik_bton.sprite = muzik_tiksiz_kutu;
            muzik_bton2.sprite = muzik_tiksiz_kutu;
            GameObject.Find("muzikKaynagi").GetComponent<AudioSource>().Stop();
            GameObject.Find("muzikKaynagi").GetComponent<Muzik>().acik = false;
        }
    }

    /// <summary>
    /// Disables the AudioSource component rather than stopping it, so the PlayOneShot clicks in
    /// this class are not heard while sound is off.
    /// </summary>
    public void ses_btn()
    {
        ses = !ses;
        if (ses)
        {
            ses_bton.sprite = ses_tikli_kutu;
            ses_bton2.sprite = ses_tikli_kutu;
            GameObject.Find("sesKaynagi").GetComponent<AudioSource>().enabled = true;
            GameObject.Find("sesKaynagi").GetComponent<ses>().acik = true;
        }
        if (!ses)
        {
            ses_bton.sprite = ses_tiksiz_kutu;
            ses_bton2.sprite = ses_tiksiz_kutu;
            GameObject.Find("sesKaynagi").GetComponent<AudioSource>().enabled = false;
            GameObject.Find("sesKaynagi").GetComponent<ses>().acik = false;
        }
    }

    public void OyunaBasla_btn()
    {
        // Because both tweens are appended, the difficulty panel slides in only after the menu
        // panel has moved 1920 units left.
        squ.Append(menu_pnl.DOAnchorPos(new Vector2(-1920, 0), 0.8f));
        zorluk_pnl.gameObject.SetActive(true);
        squ.Append(zorluk_pnl.DOAnchorPos(Vector2.zero, 0.8f));
    }

    public void Oyna_btn()
    {
        // Both an operation and a difficulty are required; for example, one operation ticked with
        // no "zorluk" key shows popUpzorluk instead.
        if (secim_sayisi > 0 && PlayerPrefs.HasKey("zorluk"))
        {
            squ.Append(karanlik.DOScale(Vector3.one, 0.5f));
            StartCoroutine(sonrakiSahneyeGec());
        }
        else
        {

            ///hata

            if (secim_sayisi == 0)
            {
                squ.Append(popUpislem.transform.DOScale(1, 0.2f));
                print("matematik");
                return;
            }

            if (!PlayerPrefs.HasKey("zorluk"))
            {
                squ.Append(popUpzorluk.transform.DOScale(1, 0.2f));

            }
        }
    }

    /// <summary>
    /// The 0.5 s wait matches the overlay scale-up before loading the scene after this one in build
    /// order.
    /// </summary>
    IEnumerator sonrakiSahneyeGec()
    {
        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }

    /// <summary>
    /// Hides the difficulty popup, ticks box deger and unticks every other box from index 4 up,
    /// then maps 4 to 7 onto the "zorluk" value; for deger 6, box 6 is ticked and "zorluk" becomes
    /// "zor", while any other deger leaves the key as it was.
    /// </summary>
    public void zorluk_butonlari(int deger)
    {
        squ.Append(popUpzorluk.transform.DOScale(0, 0.2f));
        GameObject.Find("sesKaynagi").GetComponent<AudioSource>().PlayOneShot(butonSesi);

        for (int i = 4; i < tik_kutulari.Length; i++)
        {
            if (i == deger)
            {
                tik_kutulari[i].GetComponent<Image>().sprite = tikli_kutu;
            }
            else
            {
                tik_kutulari[i].GetComponent<Image>().sprite = tiksiz_kutu;

            }

        }


        if (deger == 4)
        {
            PlayerPrefs.SetString("zorluk", "kolay");
            return;
        }

        if (deger == 5)
        {
            PlayerPrefs.SetString("zorluk", "normal");
            return;
        }

        if (deger == 6)
        {
            PlayerPrefs.SetString("zorluk", "zor");
            return;
        }

        if (deger == 7)
        {
            PlayerPrefs.SetString("zorluk", "imkansiz");
            return;
        }

    }

    /// <summary>
    /// Ticking stores the key with its own name as value, raises secim_sayisi and hides the
    /// operations popup; unticking deletes the key and lowers the count.
    /// </summary>
    public void carpma_btn()
    {
        GameObject.Find("sesKaynagi").GetComponent<AudioSource>().PlayOneShot(butonSesi);
        carp = !carp;
        if (carp)
        {
            tik_kutulari[0].GetComponent<Image>().sprite = tikli_kutu;
            PlayerPrefs.SetString("çarpma", "çarpma");
            secim_sayisi++;
            squ.Append(popUpislem.transform.DOScale(0, 0.2f));

        }
        else
        {
            tik_kutulari[0].GetComponent<Image>().sprite = tiksiz_kutu;
            PlayerPrefs.DeleteKey("çarpma");
            secim_sayisi--;
        }
    }

    /// <summary>
    /// Same pattern as carpma_btn, using checkbox 1 and the "bölme" key.
    /// </summary>
    public void bolme_btn()
    {
        bol = !bol;
        GameObject.Find("sesKaynagi").GetComponent<AudioSource>().PlayOneShot(butonSesi);
        if (bol)
        {
            tik_kutulari[1].GetComponent<Image>().sprite = tikli_kutu;
            PlayerPrefs.SetString("bölme", "bölme");
            secim_sayisi++;
            squ.Append(popUpislem.transform.DOScale(0, 0.2f));
        }
        else
        {
            tik_kutulari[1].GetComponent<Image>().sprite = tiksiz_kutu;
            PlayerPrefs.DeleteKey("bölme");
            secim_sayisi--;
        }
    }

    /// <summary>
    /// Same pattern, using checkbox 2 and the "toplama" key.
    /// </summary>
    public void topla_btn()
    {
        topla = !topla;
        GameObject.Find("sesKaynagi").GetComponent<AudioSource>().PlayOneShot(butonSesi);
        if (topla)
        {
            tik_kutulari[2].GetComponent<Image>().sprite = tikli_kutu;
            PlayerPrefs.SetString("toplama", "toplama");
            secim_sayisi++;
            squ.Append(popUpislem.transform.DOScale(0, 0.2f));
        }
        else
        {
            tik_kutulari[2].GetComponent<Image>().sprite = tiksiz_kutu;
            PlayerPrefs.DeleteKey("toplama");
            secim_sayisi--;
        }
    }

    /// <summary>
    /// Same pattern, using checkbox 3 and the "çıkarma" key.
    /// </summary>
    public void cikar_btn()
    {
        cikar = !cikar;
        GameObject.Find("sesKaynagi").GetComponent<AudioSource>().PlayOneShot(butonSesi);
        if (cikar)
        {
            tik_kutulari[3].GetComponent<Image>().sprite = tikli_kutu;
            PlayerPrefs.SetString("çıkarma", "çıkarma");
            secim_sayisi++;
            squ.Append(popUpislem.transform.DOScale(0, 0.2f));
        }
        else
        {
            tik_kutulari[3].GetComponent<Image>().sprite = tiksiz_kutu;
            PlayerPrefs.DeleteKey("çıkarma");
            secim_sayisi--;
        }
    }
}
