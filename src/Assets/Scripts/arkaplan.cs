/*
 * Shows a random sprite and scales it so it spans the main orthographic camera's longer view axis,
 * centred at the origin.
 */
using UnityEngine;

public class arkaplan : MonoBehaviour
{
    [SerializeField]
    private Sprite[] arkaplan_grafikleri;
    void Awake()
    {
        SpriteRenderer arkaplan_görseli = GetComponent<SpriteRenderer>();
        // Integer Random.Range excludes its maximum, so any array index can be picked.
        arkaplan_görseli.sprite = arkaplan_grafikleri[UnityEngine.Random.Range(0,arkaplan_grafikleri.Length)];

        // orthographicSize is half the view height.
        float ekran_dikey_boyutu = Camera.main.orthographicSize*2.0f;
        Vector2 ekran_oranı = new Vector2(Camera.main.aspect*ekran_dikey_boyutu,ekran_dikey_boyutu);
        Vector2 görsel_boyutu = arkaplan_görseli.sprite.bounds.size;
        Vector2 ölçeklendirme_oranı = transform.localScale;
        // For a 16:9 view 10 high, width 17.78 wins; a sprite 8 wide scales by about 2.22.
        if(ekran_oranı.x >= ekran_oranı.y){
            ölçeklendirme_oranı*=ekran_oranı.x/görsel_boyutu.x;
        }else{
            ölçeklendirme_oranı*=ekran_oranı.y/görsel_boyutu.y;
        }
        transform.position=Vector2.zero;
        transform.localScale=ölçeklendirme_oranı;

    }

}
