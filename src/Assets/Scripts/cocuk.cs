/*
 * Moves a character from waypoint to waypoint: zipla computes a launch velocity that reaches the
 * next point in 1.4 seconds, sets it on the Rigidbody2D, advances the index and triggers the jump
 * animation.
 */
using UnityEngine;

public class cocuk : MonoBehaviour
{

    Rigidbody2D rigi;
    Vector3 sonuc;
    Animator anim;
    [SerializeField] private Transform[] yollar;
    int yolNo;

    private void Start()
    {
        rigi = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
    }

    public void zipla(float deger)
    {
        mesafe_hesabi(yollar[yolNo].position,new Vector3(transform.position.x - deger ,transform.position.y , transform.position.z),1.4f );
        yolNo++;
        rigi.velocity = Vector2.zero;
        rigi.velocity = sonuc;
        anim.SetTrigger("zipla");
    }


    void mesafe_hesabi(Vector3 hedef, Vector3 namlu, float varis_suresi)
    {
        Vector3 hedef_uzaklik = hedef - namlu;
        Vector3 hedef_yatay_uzaklik = hedef_uzaklik;
        hedef_yatay_uzaklik.y = 0f;
        float hedef_dikey_uzaklik = hedef_uzaklik.y;
        float yatay_hiz = hedef_yatay_uzaklik.magnitude / varis_suresi;
        // Adding half of gravity times the flight time cancels the drop caused by gravity; a rise
        // of 2 over 1.4 s with gravity 9.81 gives 2/1.4 + 0.5*9.81*1.4 ≈ 8.30.
        float dikey_hiz = hedef_dikey_uzaklik / varis_suresi + 0.5f * Mathf.Abs(Physics.gravity.y) * varis_suresi;
        Vector3 sonuc_Vektor = hedef_yatay_uzaklik.normalized;
        sonuc_Vektor *= yatay_hiz;
        sonuc_Vektor.y = dikey_hiz;
        sonuc = sonuc_Vektor;
    }
}
