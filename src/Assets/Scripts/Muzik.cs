/*
 * Keeps one music object alive across scene loads: the first instance becomes the static reference
 * and any later copy destroys itself.
 */
using UnityEngine;

public class Muzik : MonoBehaviour
{
    public static Muzik obje;
    public bool acik = true;
    void Awake()
    {
        if (obje == null)
        {
            obje = this;
            DontDestroyOnLoad(this);
        }
        else
        {
            if (this != obje)
                Destroy(gameObject);
        }
    }
    public void DestroyMusic()
    {
        Destroy(this.gameObject);
    }
}
