/*
 * Handles the in-game buttons: sound and music toggles, the winner panel, replay and the return to
 * the menu. Start reads the acik flags on the "sesKaynagi" and "muzikKaynagi" objects to pick the
 * icons, and the toggles write those flags back. Every sound effect plays through the AudioSource
 * on "sesKaynagi". karanlik shrinks to zero when the scene starts and grows back to full size
 * before the menu loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class uiKontrol : MonoBehaviour
{
    public GameObject soru_pnl,erkekBitis_pnl,kizBitis_pnl;
    public RectTransform karanlik;
    public Sprite muzik_acik_icon,muzik_kapali_icon;
    public Sprite ses_acik_icon,ses_kapali_icon;
    public Sprite tekrar_acik_icon;
    public Image muzik_bton,ses_bton,tekrar_bton;
    public AudioClip kazanmaSesi,butonSesi;

    Sequence squ;
    /// <summary>
    /// Local copies of the two acik flags, flipped by the toggle buttons.
    /// </summary>
    bool muzik,ses;
    void Start()
    {
        squ=DOTween.Sequence();
        squ.Append(karanlik.DOScale(Vector3.zero,0.5f));
  // Both objects are looked up by name, so the scene must contain "sesKaynagi" with a ses
  // component and "muzikKaynagi" with a Muzik component.
  if(GameObject.Find("sesKaynagi").GetComponent<ses>().acik==true)
        {
            ses_bton.sprite=ses_acik_icon;
            this.ses=true;
        }else
        {
              ses_bton.sprite=ses_kapali_icon;
              this.ses=false;
        }
        if(GameObject.Find("muzikKaynagi").GetComponent<Muzik>().acik==true)
        {
                muzik_bton.sprite=muzik_acik_icon;
                muzik=true;
        }else
                {
                    muzik_bton.sprite=muzik_kapali_icon;
                    muzik=false;
                }


    }


public void muzik_btn()
{
    muzik=!muzik;
    if(muzik)
    {
        muzik_bton.sprite=muzik_acik_icon;
        GameObject.Find("muzikKaynagi").GetComponent<AudioSource>().Play();    
        GameObject.Find("muzikKaynagi").GetComponent<Muzik>().acik=true;
    }
    else if(muzik==false)
    {
        muzik_bton.sprite=muzik_kapali_icon;
        GameObject.Find("muzikKaynagi").GetComponent<AudioSource>().Stop();
        GameObject.Find("muzikKaynagi").GetComponent<Muzik>().acik=false;
    }
}
    public void ses_btn()
    {
        ses=!ses;
        if(ses)
        {
             ses_bton.sprite=ses_acik_icon;
            // Disabling this AudioSource is what silences the effects played on it with
            // PlayOneShot, including the win and button sounds here.
            GameObject.Find("sesKaynagi").GetComponent<AudioSource>().enabled=true;
            GameObject.Find("sesKaynagi").GetComponent<ses>().acik=true;
        }
        else if(ses==false)
        {
             ses_bton.sprite=ses_kapali_icon;
            GameObject.Find("sesKaynagi").GetComponent<AudioSource>().enabled=false;
            GameObject.Find("sesKaynagi").GetComponent<ses>().acik=false;
        }

    }
    public void Bitis_pnl_goster(string deger)
    {
        GameObject.Find("sesKaynagi").GetComponent<AudioSource>().PlayOneShot(kazanmaSesi);
        // Only "erkek" and "kiz" show a panel; the win sound plays for any value.
        if(deger=="erkek")
        {
            erkekBitis_pnl.SetActive(true);
                  erkekBitis_pnl.transform.DOScale(Vector3.one,0.4f);
        }else if(deger=="kiz")
        {
            kizBitis_pnl.SetActive(true);
                   kizBitis_pnl.transform.DOScale(Vector3.one,0.4f);
        }
    }
    public void tekrarOyna_btn()
    {
   GameObject.Find("sesKaynagi").GetComponent<AudioSource>().PlayOneShot(butonSesi);
           int SahneNo=SceneManager.GetActiveScene().buildIndex;
           tekrar_bton.sprite=tekrar_acik_icon;
           // The scene reloads one second after the button sound starts and the icon changes.
           StartCoroutine(tekrarOyna(SahneNo));

    }

    IEnumerator tekrarOyna(int SahneNo)
    {
            yield return new WaitForSeconds(1f);
            SceneManager.LoadScene(SahneNo);
    }

    public void menu_btn()
    {
                GameObject.Find("sesKaynagi").GetComponent<AudioSource>().PlayOneShot(butonSesi);
 squ.Append(karanlik.DOScale(Vector3.one,0.5f));
        StartCoroutine(menuyeGit());
    }

    IEnumerator menuyeGit()
    {
        yield return new WaitForSeconds(0.5f);
        // Loads the previous scene in build order, so the menu must sit one build index below this
        // scene.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 1);
    }
}
