/*
 * Returns to the StartMenu scene on any EasyButton release, listening only while this component is
 * enabled.
 */
using UnityEngine;

public class ExitButton : MonoBehaviour
{

    void OnEnable()
    {
        EasyButton.On_ButtonUp += On_ButtonUp;
    }

    // Unsubscribe all events
    void OnDisable()
    {
        EasyButton.On_ButtonUp -= On_ButtonUp;
    }

    // Unsubscribe all events
    void OnDestroy()
    {
        EasyButton.On_ButtonUp -= On_ButtonUp;
    }

    // Button Event
    void On_ButtonUp(string buttonName)
    {
        // The button name is ignored, so every EasyButton release triggers this.
        Application.LoadLevel("StartMenu");
    }
}
