/*
 * Runs a two-player arithmetic race in which a boy's side and a girl's side answer separate
 * questions at the same time. Start builds the list of enabled operations and the number range
 * from PlayerPrefs. goster then makes a question with four distinct choices for one side and
 * stores that side's answer. secenekbuton calls butonlari_pasif_yap and cevap_kontrol. The button
 * tags "erkek" and "kiz" act as per-side locks, which ButonRenkDegisimi restores. A correct answer
 * makes that side's cocuk jump and raises its score, and nine correct answers end the game through
 * uiKontrol.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;

public class yonetici : MonoBehaviour
{
    [SerializeField] GameObject erkekCocuk,kizCocuk;
    [SerializeField] TextMeshProUGUI erkekSoru_txt,kizSoru_txt;
    [SerializeField] Button[] erkekButonlari,kizButonlari;
    [SerializeField] uiKontrol UI_kontrol;
    [SerializeField] GameObject uyari_pnl;

    [SerializeField] AudioClip yanlisCevap_sesi,ziplamaSesi;
    /// <summary>
    /// Operation names, added only for PlayerPrefs keys that exist; the stored values are never
    /// read.
    /// </summary>
    List<string> islemler;
    int sayi1,sayi2,sayi3,sayi4;
    /// <summary>
    /// Bounds for generated numbers, set from the "zorluk" string; a difficulty that is not
    /// recognised leaves both at 0.
    /// </summary>
    int enKucukDeger,enYuksekDeger;
    /// <summary>
    /// Each side's correct answer as a string, compared with the clicked button's name.
    /// </summary>
    string cevapKiz,cevapErkek;
    int erkek,kiz;
    bool sorularEklendi;
 

    Sequence squ;
    // Start is called before the first frame update
    void Start()
    {

                GameObject.Find("muzikKaynagi").GetComponent<AudioSource>().volume=0.3f;
        squ=DOTween.Sequence();
PlayerPrefs.SetInt("Oyunacildi",1);
        islemler=new List<string>();
if(PlayerPrefs.HasKey("çarpma"))
         {
            islemler.Add("çarpma");
        }
        if(PlayerPrefs.HasKey("bölme"))
        {
            islemler.Add("bölme");
        }
                if(PlayerPrefs.HasKey("toplama"))
        {
            islemler.Add("toplama");
        }
        if(PlayerPrefs.HasKey("çıkarma"))
        {
            islemler.Add("çıkarma");
        }
        string zorluk=PlayerPrefs.GetString("zorluk");
        if(zorluk=="kolay")
        {
            enKucukDeger=1;
            enYuksekDeger=20;
        }else if(zorluk=="normal")
        {
            enKucukDeger=16;
            enYuksekDeger=31;
        }else if(zorluk=="zor")
        {
            enKucukDeger=31;
            enYuksekDeger=46;
        }else if(zorluk=="imkansiz")
        {
            enKucukDeger=46;
            enYuksekDeger=61;
        }

// At least one operation key must exist, because goster indexes islemler with Random.Range(0,
// islemler.Count).
Ilksoruyuayarla();

    }

      void Ilksoruyuayarla()
    {
                StartCoroutine(erkek_soru_goster(0f));
        StartCoroutine(kiz_soru_goster(0f));
    }
    void goster(int deger1,int deger2,string cvp,TextMeshProUGUI soru_txt,Button a, Button b, Button c, Button d)
    {
          int sayi=Random.Range(0,islemler.Count);
        int cevap=0;
        string islem_sembol="";

        List<int> butonIcerik=new List<int>();
        if(islemler[sayi]=="toplama")
        {
                     // Addition draws deger1 from [min, max) and deger2 from [min, max - deger1).
                     // On "kolay" (1 to 20), deger1 = 7 gives deger2 from 1 to 12, so the sum is
                     // at most 19.
                     deger1 =      Random.Range(enKucukDeger,enYuksekDeger);
        deger2=  Random.Range(enKucukDeger,enYuksekDeger-deger1);

          cevap=deger1+deger2;
          butonIcerik.Add(cevap);
            islem_sembol="+";
            }
        else if(islemler[sayi]=="çıkarma")
        {
                     // Subtraction keeps deger2 at or below deger1, so answers are never negative;
                     // on "kolay" they run from 0 to 19.
                     deger1=Random.Range(1,enYuksekDeger+1);
        deger2= Random.Range(1,deger1+1);
         cevap=deger1-deger2;
         butonIcerik.Add(cevap);
         islem_sembol="-";
        }
        else if(islemler[sayi]=="çarpma")
        {
         // Multiplication caps deger2 at enYuksekDeger / deger1 with integer division. Example on
         // "kolay": deger1 = 6 gives 20 / 6 = 3, so deger2 is 1 to 3 and the product is at most
         // 18.
         deger1=Random.Range(2,10);
         deger2=Random.Range(1,enYuksekDeger/deger1+1);
         cevap=deger1*deger2;
         butonIcerik.Add(cevap);
         islem_sembol="x";
        }
        else if(islemler[sayi]=="bölme")
        {
         // Division is built backwards from the answer, so it always divides exactly. Example on
         // "kolay": deger2 = 7 allows an answer of 1 or 2, and an answer of 2 gives the question
         // 14:7.
         deger2=Random.Range(2,10);
         cevap=Random.Range(1,enYuksekDeger/deger2+1);
         deger1=cevap*deger2;
         butonIcerik.Add(cevap);
         islem_sembol=":";
        }

        
        

       // Draws three wrong choices from [0, max). A choice equal to the answer is shifted up by 1
       // to 3, so it can land slightly above the range.
       int[] sanalButonlar=new int[3];
        for(int i=0;i<3;i++)
        {
            sanalButonlar[i]=Random.Range(0,enYuksekDeger);
         if(sanalButonlar[i]==cevap)
         {
            sanalButonlar[i]+=Random.Range(1,4);
         }
         for(int j=0;j<i;j++)
         {
            if(sanalButonlar[j]==sanalButonlar[i])
            {
                // A value that repeats an earlier wrong choice sends this slot back for a fresh
                // draw, so all four choices end up distinct.
                i--;
                break;
            }
         }
        }

        foreach(int sanalButon in sanalButonlar)
        {
            butonIcerik.Add(sanalButon);
        }
        if(cvp=="cevapErkek")
        {
        cevapErkek=cevap.ToString();
        }
        else
        {
            cevapKiz=cevap.ToString();
        }

        //SOru yazısının animasyonu
        soru_txt.rectTransform.localScale=Vector2.zero;
        soru_txt.text=deger1+islem_sembol+deger2+"=?";   
        squ.Append(soru_txt.rectTransform.DOScale(Vector3.one,0.3f));
     // The button's GameObject name carries its value, and cevap_kontrol compares that name with
     // the stored answer. Each pick is removed from butonIcerik, so no value is used twice.
     a.name=butonIcerik[Random.Range(0,butonIcerik.Count)].ToString();
          a.GetComponentInChildren<TextMeshProUGUI>().text=a.name;
        butonIcerik.Remove(int.Parse(a.name));
        
        b.name=butonIcerik[Random.Range(0,butonIcerik.Count)].ToString();
           b.GetComponentInChildren<TextMeshProUGUI>().text=b.name;
        butonIcerik.Remove(int.Parse(b.name));

        c.name=butonIcerik[Random.Range(0,butonIcerik.Count)].ToString();
           c.GetComponentInChildren<TextMeshProUGUI>().text=c.name;
        butonIcerik.Remove(int.Parse(c.name));

        d.name=butonIcerik[Random.Range(0,butonIcerik.Count)].ToString();
           d.GetComponentInChildren<TextMeshProUGUI>().text=d.name;
        butonIcerik.Remove(int.Parse(d.name));


    }

    IEnumerator erkek_soru_goster(float gecikmesuresi)
    {
        yield return new WaitForSeconds(gecikmesuresi);
          goster(sayi1,sayi2,"cevapErkek",erkekSoru_txt,erkekButonlari[0],erkekButonlari[1],erkekButonlari[2],erkekButonlari[3]);
    }
  
    IEnumerator kiz_soru_goster(float gecikmesuresi)
    {
  yield return new WaitForSeconds(gecikmesuresi);
          goster(sayi3,sayi4,"cevapKiz",kizSoru_txt,kizButonlari[0],kizButonlari[1],kizButonlari[2],kizButonlari[3]);
    }

    /// <summary>
    /// Untagging a side's buttons locks that side until ButonRenkDegisimi restores the tag; the
    /// other side keeps playing.
    /// </summary>
    public void butonlari_pasif_yap(string etiket)
    {
            if(etiket=="erkek")
            {
    foreach(Button buton in erkekButonlari)
    { 
     buton.tag="Untagged";
   
    }
            }else if(etiket=="kiz")
            {
    foreach(Button buton in kizButonlari)
    { 
     buton.tag="Untagged";
   
    }
            }

        
    }
    public void cevap_kontrol(Button btn,string etiket)
    {
        if(etiket=="erkek")
        {

        if(btn.name==cevapErkek)
        {
                GameObject.Find("sesKaynagi").GetComponent<AudioSource>().PlayOneShot(ziplamaSesi);
   erkekCocuk.GetComponent<cocuk>().zipla(0.15f);
erkek++;
          btn.image.color=Color.green;
  StartCoroutine(ButonRenkDegisimi(btn,1.4f,etiket));
          // After a correct answer the side gets a new question after 1.4 s, or on the ninth the
          // game ends after the same delay. A wrong answer brings no new question and unlocks the
          // buttons after 0.4 s.
          if(erkek==9)
          {
            StartCoroutine(Oyunubitir("erkek"));
          }
        else
        {
            StartCoroutine(erkek_soru_goster(1.4f));   
        }
        }
else
{
     GameObject.Find("sesKaynagi").GetComponent<AudioSource>().PlayOneShot(yanlisCevap_sesi);
    btn.image.color=Color.red;
    StartCoroutine(ButonRenkDegisimi(btn,0.4f,etiket));
}
        }else if(etiket=="kiz")
        {
               if(btn.name==cevapKiz)
        {
            GameObject.Find("sesKaynagi").GetComponent<AudioSource>().PlayOneShot(ziplamaSesi);
   kizCocuk.GetComponent<cocuk>().zipla(-0.15f);
kiz++;
          btn.image.color=Color.green;
  StartCoroutine(ButonRenkDegisimi(btn,1.4f,etiket));
          if(kiz==9)
          {
         
                      StartCoroutine(Oyunubitir("kiz"));

          }
        else
        {
            StartCoroutine(kiz_soru_goster(1.4f));
        }
        }else
        {
             GameObject.Find("sesKaynagi").GetComponent<AudioSource>().PlayOneShot(yanlisCevap_sesi);
               btn.image.color=Color.red;
            StartCoroutine(ButonRenkDegisimi(btn,0.4f,etiket));
        }
        }
        
    }

    IEnumerator ButonRenkDegisimi(Button btn,float gecikmeSuresi,string etiket)
    {
          yield return new WaitForSeconds(gecikmeSuresi);
          // Resetting the color and restoring the side's tag unlocks its buttons, since
          // secenekbuton checks the tag on each click.
          btn.image.color=Color.white;
         if(etiket=="erkek")
         {
             foreach(Button buton  in erkekButonlari)
    { 
       buton.gameObject.tag=etiket;
    }
         }else if(etiket=="kiz")
         {
             foreach(Button buton  in kizButonlari)
    { 
       buton.gameObject.tag=etiket;
    }
         }
    }
    IEnumerator Oyunubitir(string kazanan)
    {
         yield return new WaitForSeconds(1.4f);
            // Music drops from the 0.3 set in Start before the winner panel appears.
            GameObject.Find("muzikKaynagi").GetComponent<AudioSource>().volume=0.1f;
             UI_kontrol.Bitis_pnl_goster(kazanan);
    }
   
}
