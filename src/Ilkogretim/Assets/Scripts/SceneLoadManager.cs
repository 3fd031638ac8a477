/*
 * Loads scenes by build index and has both the ses and Muzik obje instances destroy their music.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SceneLoadManager : MonoBehaviour
{
    private void Start()
    {
    }

    public void LoadScene(int i)
    {
        SceneManager.LoadScene(i);      
    }

    public void AnasayfaButtonFromGame()
    {
        ses.obje.DestroyMusic();
        Muzik.obje.DestroyMusic();
    }

}
