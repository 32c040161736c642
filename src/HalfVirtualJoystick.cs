using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The right-hand stick that the Player fires with. It gives a value only while it is pressed, so
/// the keyboard fallback of VirtualJoystick moves the saucer without firing.
/// </summary>
public class HalfVirtualJoystick : VirtualJoystick
{
    private bool pressed;

    public override void OnPointerDown(PointerEventData ped)
    {
        pressed = true;
        base.OnPointerDown(ped);
    }

    public override void OnPointerUp(PointerEventData ped)
    {
        pressed = false;
        base.OnPointerUp(ped);
    }

    public new float Horizontal()
    {
        if (pressed)
        {
            return base.Horizontal();
        }
        else
        {
            return 0;
        }
    }

    public new float Vertical()
    {
        if (pressed)
        {
            return base.Vertical();
        }
        else
        {
            return 0;
        }
    }
}
