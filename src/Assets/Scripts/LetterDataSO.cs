/*
 * Holds per-letter content and settings as a ScriptableObject asset created from the Letter/Letter
 * Data menu, with no behaviour of its own, so other code must read its public fields. Inspector
 * headers group the content into strings, sprites and audio clips. Heceler and Metinler are nested
 * entries in two of its arrays. The ButonController region holds flags, counts and timers whose
 * initializers only seed a newly created asset.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "LetterData", menuName = "Letter/Letter Data")]
public class LetterDataSO : ScriptableObject
{
    [Header("Harf ilk panel")] public string harf_buyuk;
    public string harf_kucuk;

    [Header("Sesi Hissetirme")]
    public string[] sesiHissettirmeVideos;


    [Header("Sesi Tanima")] public string sesiTanimaVideo;

    /// <summary>
    /// Has no initializer, so a new asset starts at 0 until it is set in the Inspector.
    /// </summary>
    [Header("--------Etkinlik Zamani-------")] public float etkinlikTimer;

    public AudioClip harfSes;
    public bool isAtla;

    /// <summary>
    /// The word and sprite arrays for each level are independent, and nothing here keeps their
    /// lengths equal, so any index pairing is up to the reading code.
    /// </summary>
    [Space(5)] public string[] etkinlikKelimelerLevel1;
    public Sprite[] EtkinlikZamanilevel1Resimler;

    [Space(8)] public string[] etkinlikKelimelerLevel2;
    public Sprite[] EtkinlikZamanilevel2Resimler;

    [Space(8)] public string[] etkinlikKelimelerLevel3;
    public Sprite[] EtkinlikZamanilevel3Resimler;

    [Header("--------Okuma ve Yazma-------")]
    public string buyukHarfVideoClip;

    public string kucukHarfVideoClip;

    [Header("-------------Hece ve Sozcukler-----------")]
    public Heceler[] heceler;

    [Space(15)]
    [Header("-------Hece Carki-------")]
    public string ikiHeceliCark;

    public string ucHeceliCark;

    [Space(8)] public AudioClip[] sozcukBulmaSesler;
    public string[] sozcukBulmaKelimeler;

    [Space(5)] public string IkiHece;
    public string UcHece;
    public string FazlaHece;
    public AudioClip[] sozcukBulmaHeceBirlestirmeSes_IkiHece;

    public AudioClip[] sozcukBulmaHeceBirlestirmeSes_UcHece;
    public AudioClip[] sozcukBulmaHeceBirlestirmeSes_FazlaHece;

    /// <summary>
    /// Each option group splits sentences, words and sounds into separate arrays with no length
    /// check.
    /// </summary>
    public string[] cT_cumleler_3secenek;
    public string[] cT_kelimeler_3secenek;
    public AudioClip[] cT_cumleSesler_3secenek;

    [Space(5)] public string[] cT_cumleler_4secenek;
    public string[] cT_kelimeler_4secenek;
    public AudioClip[] cT_cumleSesler_4secenek;

    [Space(5)] public string[] cT_cumleler_5secenek;
    public string[] cT_kelimeler_5secenek;
    public AudioClip[] cT_cumleSesler_5secenek;

    [Space(5)] public string[] cumleOlusturma_words_3;
    public AudioClip[] cumleOlusturma_words3Sound;

    public string[] cumleOlusturma_words_4;
    public AudioClip[] cumleOlusturma_words4Sound;

    [Header("----------Metinler----------")] public string metinlerBaslik;

    public AudioClip[] metinlerBaslikSes;

    [Space(10)] public Metinler[] metinlers;

    #region ButonController

    [Header("Aktif Etkinlikler")] 
    public bool isSessiHissetirme = true;

    public bool isSesiTanima = true;
    public bool isEtkinlikZamani = true;
    public bool isOkumaVeYazma = true;
    public bool isHeceveSozcukler = true;
    public bool isHeceCarki = true;
    public bool isSozcukBulma = true;
    public bool isCumleler = true;
    public bool isMetinler = true;

    public bool isEtkinlik1 = true;
    public bool isEtkinlik2 = true;
    public bool isEtkinlik3 = true;

    /// <summary>
    /// A separate serialized number, not derived from isEtkinlik1 to isEtkinlik3, so toggling those
    /// flags leaves it unchanged.
    /// </summary>
    public int toplamEtkinlikSayisi = 3;

    public bool isUchece = true;

    [Header("----------Sozcuk Bulma----------")]
    public bool isSozcukBulmaEt1 = true;
    public bool isHeceBirlestirmeEt2 = true;
    public int sozcukBulmaToplamEtkinlikSayisi = 2;

    [Space(10)] public bool isHeceBrilestirmeLevel3 = true;

    [Space(10)] public float sozcukBulmaTimer1 = 90;
    public float sozcukBulmaTimer2 = 90;
    public float sozcukBulmaTimer3 = 60;
    
    [Header("------------Cumleler------------")]
    public bool isCumleTamamlama = true;
    public bool isCumleOlusturma = true;
    public int cumlelerToplamLevelSayisi = 2;

    [Space(8)]
    [Header("-------Cumle Tamamlama---------")] public float cumleTamamlamaTimer = 50;
    
    [Header("------Cumle Olusturma--------")]
    public float cumleOlusturmaTimer = 50;

    #endregion
}

/// <summary>
/// Serializable so each entry is stored inline in the asset's heceler array.
/// </summary>
[System.Serializable]
public class Heceler
{
    public string hecelerKelime;
    public AudioClip[] hecelerSes;

    public AudioClip heceKelimeSes;
    public bool OzelIsimMi;
    public bool ResimVarsaIsaretle;
    public Sprite resim;
}
[System.Serializable]
public class Metinler
{
    public string metin;
    public AudioClip[] metinSes;
}
