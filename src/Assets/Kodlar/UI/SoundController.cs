/*
 * Shows a sound on/off icon on a button and toggles a PlayerPrefs integer under the key in
 * sesSave: 0 shows sesAcik and 1 shows sesKapali.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SoundController : MonoBehaviour
{
    [SerializeField]
    private Button sesButton;

    [SerializeField]
    private string sesSave = "Ses";
    [SerializeField]
    private Sprite sesKapali;
    [SerializeField]
    private Sprite sesAcik;


    void Start()
    {
        // A missing key reads as 0, so the first launch shows the sound-on icon; any value other
        // than 0 or 1 leaves the sprite unchanged.
        if(PlayerPrefs.GetInt(sesSave) == 0) // kullanici sesi acik konumdaysa
        {
            ButtonSprite(sesAcik);
        }
        else if(PlayerPrefs.GetInt(sesSave) == 1) // kullanici sesi kapali konumdaysa
        {
            ButtonSprite(sesKapali);
        }
    }

    public void SesKontrol()
    {
        if (PlayerPrefs.GetInt(sesSave) == 0) // kullanici simdiki ses moduyla uyumlu hareket etsin
        {
            ButtonSprite(sesKapali);
            PlayerPrefs.SetInt(sesSave, 1);
        }
        else if(PlayerPrefs.GetInt(sesSave) == 1)
        {
            ButtonSprite(sesAcik);
            PlayerPrefs.SetInt(sesSave, 0);
        }
    }

    void ButtonSprite(Sprite resim)
    {
        sesButton.image.sprite = resim;
    }
}
