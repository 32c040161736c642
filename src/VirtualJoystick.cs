/*
 * Converts pointer drags on a UI image into a movement vector on the ground plane and moves a
 * child knob image to match. Pressing and dragging write the shared inputVector and the knob
 * position, and releasing resets both. Horizontal and Vertical read the vector and fall back to
 * the named input axes when their component is zero.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class VirtualJoystick : MonoBehaviour, IDragHandler, IPointerUpHandler, IPointerDownHandler {
    private Image bgImg;
    private Image joystickImg;
    private Vector3 inputVector;

    private void Start() {
        bgImg = GetComponent<Image>();
        // The knob must be the first child and carry an Image, and Start has to run before any
        // pointer event because every handler uses both images.
        joystickImg = transform.GetChild(0).GetComponent<Image>();
    }

    public virtual void OnDrag(PointerEventData ped) {
        Vector2 pos;
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(bgImg.rectTransform, ped.position, ped.pressEventCamera, out pos)) {
            pos.x /= bgImg.rectTransform.sizeDelta.x;
            pos.y /= bgImg.rectTransform.sizeDelta.y;

            inputVector = new Vector3(pos.x * 2, 0, pos.y * 2);
            // Any push past 0.2 becomes unit length. For example, 30 units right on a 100-wide
            // background gives 0.6, which is normalized to (1,0,0), and the knob then sits a third
            // of the width, about 33 units, from its anchor.
            inputVector = (inputVector.magnitude > 0.2f) ? inputVector.normalized : inputVector;
            joystickImg.rectTransform.anchoredPosition = new Vector3(inputVector.x * (bgImg.rectTransform.sizeDelta.x / 3), inputVector.z * (bgImg.rectTransform.sizeDelta.y / 3));
        }
    }

    public virtual void OnPointerDown(PointerEventData ped) {
        OnDrag(ped);
    }

    public virtual void OnPointerUp(PointerEventData ped) {
        inputVector = Vector3.zero;
        joystickImg.rectTransform.anchoredPosition = Vector3.zero;
    }

    public void OnPointerDissapear() {
        inputVector = Vector3.zero;
        joystickImg.rectTransform.anchoredPosition = Vector3.zero;
    }

    public float Horizontal() {
        if (inputVector.x != 0) {
            return inputVector.x;
        } else {
            // This fallback is taken only while the joystick's x is exactly zero, so any touch
            // input overrides the axis.
            return Input.GetAxis("Horizontalk");
        }
    }

    public float Vertical() {
        if (inputVector.z != 0) {
            return inputVector.z;
        } else {
            return Input.GetAxis("Verticalk");
        }
    }

    public void hide() {
        bgImg.enabled = false;
        joystickImg.enabled = false;
    }

    public void show() {
        bgImg.enabled = true;
        joystickImg.enabled = true;
    }
}
