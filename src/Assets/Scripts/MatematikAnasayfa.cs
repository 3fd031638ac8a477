/*
 * Loads scenes either by build index or by name, for UI buttons to call.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MatematikAnasayfa : MonoBehaviour
{
    public void GetScene(int id)
    {
        SceneManager.LoadScene(id);
    }

    public void GetGame(string id)
    {
        SceneManager.LoadScene(id);
    }
}
