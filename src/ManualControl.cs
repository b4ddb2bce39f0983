using UnityEngine;

public class ManualControl : MonoBehaviour
{
    /// <summary>
    /// Reference to the joystick component
    /// </summary>			
    public EasyJoystick Joystick;

    void Update()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // exemple via Input (use getaxis) on joystick 1.
            if (Joystick != null)
            {
                // Android only: the on-screen stick is hidden and driven from the input axes
                // instead.
                Joystick.visible = false;
                Joystick.On_Manual(new Vector2(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical")));
            }
        }
    }
}
