using UnityEngine;

/// <summary>
/// Button with a normal, a pressed and a disabled state, whose click handlers are named methods of
/// other objects.
/// </summary>
public class UIButton3 : UIButton
{
    public UILabel label;
    // Localization id of the text shown while the button is disabled.
    public string disabledText;

    public void SetState(bool state)
    {
        isEnabled = state;
    }

    public void BeNormal()
    {
        isEnabled = true;
    }

    public void BeDisabled()
    {
        isEnabled = false;
    }

    public void AddHandleFunction(GameObject handle, string functionName)
    {
        EventDelegate.Add(onClick, () => handle.SendMessage(functionName));
    }
}
