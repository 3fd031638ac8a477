/*
 * Runs a loading screen. On start it tints its own Image with a colour picked at random from a
 * fixed palette. Each frame it grows a fill bar, and once the bar is full it activates the game
 * object and removes itself.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class loading : MonoBehaviour
{

    List<Color32> renkler;
    [SerializeField] private Image bar;
    [SerializeField] GameObject oyun;

    private void Start()
    {
        renkler = new List<Color32>();

        RenkleriAta(88, 89, 91);
        RenkleriAta(237, 89, 91);
        RenkleriAta(0, 166, 174);
        RenkleriAta(0, 174, 239);
        RenkleriAta(46, 49, 146);
        RenkleriAta(236, 0, 140);
        RenkleriAta(190, 30, 45);
        RenkleriAta(239, 65, 54);
        RenkleriAta(241, 90, 41);
        RenkleriAta(247, 148, 30);
        RenkleriAta(251, 176, 64);
        RenkleriAta(141, 198, 63);
        RenkleriAta(57, 181, 74);
        RenkleriAta(0, 148, 68);
        RenkleriAta(0, 104, 56);
        RenkleriAta(43, 182, 115);
        RenkleriAta(0, 167, 157);
        RenkleriAta(39, 170, 225);
        RenkleriAta(28, 117, 188);
        RenkleriAta(38, 34, 98);
        RenkleriAta(102, 45, 145);
        RenkleriAta(146, 39, 143);
        RenkleriAta(218, 28, 92);
        RenkleriAta(238, 42, 123);
        RenkleriAta(194, 181, 155);
        RenkleriAta(155, 133, 121);
        RenkleriAta(114, 102, 88);
        RenkleriAta(169, 124, 80);
        RenkleriAta(35, 31, 32);

        // With int arguments Random.Range excludes the maximum, so the index falls between 0 and
        // Count - 1 across all 29 palette entries.
        int rastgele = Random.Range(0, renkler.Count);
        gameObject.GetComponent<Image>().color = renkler[rastgele];
    }
    void RenkleriAta(byte r, byte g, byte b)
    {

        renkler.Add(new Color32(r, g, b, 255));
    }
    void Update()
    {
        if (bar.fillAmount < 1)
        {
            // Scaled by frame time, the bar gains 0.2 per second, so from empty it fills in about
            // five seconds at any frame rate.
            bar.fillAmount += 0.2f * Time.deltaTime;
        }
        else
        {
            oyun.SetActive(true);
            Destroy(this.gameObject);
        }
    }
}
