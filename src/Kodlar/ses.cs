/*
 * Keeps one sound object alive across scene loads, and later copies destroy themselves; acik
 * records whether sound is on, for uiKontrol to read.
 */
using UnityEngine;

public class ses : MonoBehaviour
{
    public static ses obje;
    public bool acik = true;

    private void Awake()
    {
        if (obje == null)
        {
            obje = this;
            DontDestroyOnLoad(this);
        }
        else
        {
            if (this != obje)
            {
                Destroy(gameObject);
            }
        }

    }
    public void DestroyMusic()
    {
        Destroy(gameObject);
    }
}
