using UnityEngine;

/// <summary>
/// Two-state toggle visual that slides its knob between the starting x and 50 units to the right,
/// and swaps the on and off child objects to match.
/// </summary>
public class UIButtonOnOff : MonoBehaviour
{
    public GameObject goButton;
    public GameObject goOn;
    public GameObject goOff;

    float buttonPosXOff;
    float buttonPosXOn;
    readonly float speed = 0.1f;

    void Awake()
    {
        // The knob's position in the editor is taken as the off position, so it must start off.
        this.buttonPosXOff = this.goButton.transform.localPosition.x;
        this.buttonPosXOn = this.buttonPosXOff + 50;
    }

    public void Switch(bool onoff, bool once = false)
    {
        if (onoff)
        {
            // With once set the tween has zero duration and the knob jumps. The tween sets y and z
            // to 0 whatever they were.
            TweenPosition.Begin(this.goButton, once ? 0 : speed, new Vector3(this.buttonPosXOn, 0, 0));
            this.goOn.SetActive(true);
            this.goOff.SetActive(false);
        }
        else
        {
            TweenPosition.Begin(this.goButton, once ? 0 : speed, new Vector3(this.buttonPosXOff, 0, 0));
            this.goOn.SetActive(false);
            this.goOff.SetActive(true);
        }
    }
}
