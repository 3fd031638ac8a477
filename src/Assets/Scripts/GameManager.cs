/*
 * Keeps one persistent GameManager that holds the letter data and stores the selected letter and
 * per-letter health counts in PlayerPrefs.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager instance;
    public bool renkliHeceler;
    public string letter = "Harf";

    [Space(5)] public string etkinlikZamaniHealth = "EtkinlikZamaniHealth";
    public string sozcukBulmaHealth = "SozcukBumaHealth";
    public string cumlelerHealth = "CumlelerHealth";
    public LetterDataSO[] letterDataSo;

    private void Awake()
    {
        // A second instance destroys its own GameObject and returns, so the first one survives
        // scene loads as the shared instance.
        if (instance != null && instance != this) { Destroy(gameObject); return; }
        instance = this;
        DontDestroyOnLoad(this);
    }

    public void SetLetter(int id)
    {
        PlayerPrefs.SetInt(letter, id);
    }

    public int GetLetter()
    {
        // Returns 0 when no letter was saved, which selects letterDataSo[0].
        return PlayerPrefs.GetInt(letter);
    }

    public void SetEtkinlikZamaniHealth(int i, string harf)
    {
        // The key is the prefix plus the letter string, so a letter "x" gives
        // "EtkinlikZamaniHealthx" and each letter keeps its own count.
        PlayerPrefs.SetInt(etkinlikZamaniHealth + harf, i);
    }

    public int GetEtkinlikZamaniHealth(string harf)
    {
        return PlayerPrefs.GetInt(etkinlikZamaniHealth + harf);
    }

    public void SetSozcukBulmaHealth(int i, string harf)
    {
        PlayerPrefs.SetInt(sozcukBulmaHealth + harf, i);
    }

    public int GetSozcukBulmaHealth(string harf)
    {
        return PlayerPrefs.GetInt(sozcukBulmaHealth + harf);
    }

    public void SetCumlelerHealth(int i, string harf)
    {
        PlayerPrefs.SetInt(cumlelerHealth + harf, i);
    }

    public int GetCumlelerHealth(string harf)
    {
        return PlayerPrefs.GetInt(cumlelerHealth + harf);
    }
}
