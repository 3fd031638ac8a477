/*
 * Steps through scenes by build index: it either goes back one scene, or saves the chosen letter
 * id and moves forward one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class HarflerSceneManager : MonoBehaviour
{
    [SerializeField] private int letterSceneId; 
    void Start()
    {
        
    }
    public void BackButton()
    {
        int activeSceneIndis = SceneManager.GetActiveScene().buildIndex;
        // Index 0 has no earlier scene, so only a log entry is written.
        if (activeSceneIndis > 0)
        {
            SceneManager.LoadScene(activeSceneIndis - 1);
        }
        else
        {
            Debug.Log("Bu zaten ilk sahne!");
        }
    }

    public void ChooseLetter(int id)
    {
        GameManager.instance.SetLetter(id);
        int activeSceneIndis = SceneManager.GetActiveScene().buildIndex;
        int maxSceneCount = SceneManager.sceneCountInBuildSettings;
        // The id is saved even when no next scene exists; for example, with 10 scenes, index 9
        // only logs.
        if (activeSceneIndis < maxSceneCount - 1)
        {
            SceneManager.LoadScene(activeSceneIndis + 1);
        }
        else
        {
            Debug.Log("Bu zaten son sahne!");
        }
    }
}
