/*
 * Handles an answer button. On click it turns yellow, locks its side's buttons and, after half a
 * second, asks yonetici to check the answer using the tag the button had when clicked.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class secenekbuton : MonoBehaviour
{
    yonetici yonet;
    Button buton;
    void Start()
    {
        yonet = FindObjectOfType<yonetici>();
        buton= GetComponent<Button>();
        buton.onClick.AddListener(() =>
        {
            cevap_gonder();
        });
    }
    void cevap_gonder()
    {
        if (this.gameObject.tag != "Untagged")
        {
        buton.image.color = Color.yellow;
        }
       // The tag is read here, before butonlari_pasif_yap clears it to "Untagged". A locked button
       // passes "Untagged", which cevap_kontrol ignores.
       StartCoroutine(CevabiGonder(this.gameObject.tag));
        yonet.butonlari_pasif_yap(this.gameObject.tag);
    }
    IEnumerator CevabiGonder(string etiket)
    {
        yield return new WaitForSeconds(0.5f);
        yonet.cevap_kontrol(buton, etiket);
    }
}
