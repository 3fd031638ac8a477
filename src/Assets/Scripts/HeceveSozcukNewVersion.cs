using UnityEngine;

/// <summary>
/// Start has no body, so this component does nothing at runtime.
/// </summary>
public class HeceveSozcukNewVersion : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }
}
