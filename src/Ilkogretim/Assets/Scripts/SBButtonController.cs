/*
 * Mirrors each OnSozcukBulma value onto this object's Button, so the button is clickable only
 * while the last value was true.
 */
using UnityEngine;
using UnityEngine.UI;

public class SBButtonController : MonoBehaviour
{
    private Button _currentButton;

    void Start()
    {
        _currentButton = GetComponent<Button>();
        SozcukBulmaPanelController.OnSozcukBulma += ButtonCheck;
    }
    void OnDestroy()
    {
        // Unsubscribing stops the static event from calling into a destroyed component.
        SozcukBulmaPanelController.OnSozcukBulma -= ButtonCheck;
    }
    void ButtonCheck(bool value)
    {
        _currentButton.interactable = value;
    }
}
