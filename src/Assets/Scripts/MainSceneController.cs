/*
 * Shows the main menu on Start, publishes itself through a static field, and loads scenes by build
 * index or name or opens configured links.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainSceneController : MonoBehaviour
{
    public static MainSceneController instance;
    public RectTransform mainMenu;
    public string akilliTahtaLink;
    public string fenneVexLink;

    private void Start()
    {
        // Assigned in Start, so instance stays null before then.
        instance = this;
        mainMenu.gameObject.SetActive(true);
    }

    public void GetScene(int id)
    {
        SceneManager.LoadScene(id);
    }

    public void GetGame(string id)
    {
        SceneManager.LoadScene(id);
    }

    public void GotToLink()
    {
        Application.OpenURL(akilliTahtaLink);
    }

    public void GotToPixLink()
    {
        Application.OpenURL(fenneVexLink);
    }
}
