/*
 * An on-screen joystick driven by the Unity event system. A pointer press records where the press
 * started and which pointer made it. On each played frame, the matching touch's offset from that
 * spot moves the knob, capped at maxDistance pixels, and is passed to the IMove target as a vector
 * of length up to 1. When the pointer lifts, the knob returns to its start and the target receives
 * a zero vector every frame.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Test
{
    public class JoyStick : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        public float maxDistance = 100;
        public bool isClicked;
        Vector2 clickPos;
        Vector3 originalPosition;
        public Transform joyStick;
        private IMove iMove;
        private int pointerID;
        /// <summary>
        /// Write-only. PlayerController sets itself here in Start.
        /// </summary>
        public IMove move { set => iMove = value; }

        // Start is called before the first frame update
        void Start()
        {
            // Stored so OnPointerUp can put the knob back.
            originalPosition = joyStick.transform.localPosition;
        }

        // Update is called once per frame
        void Update()
        {
            if (!DataGame.instance.isPlay)
            {
                return;
            }
            if (isClicked)
            {
                // Touches are matched by finger id to the pointer that pressed the stick, so other
                // fingers do not move it.
                foreach (var touch in Input.touches)
                {
                    if (touch.fingerId == pointerID)
                    {
                        Vector2 direction = new Vector2(touch.position.x - clickPos.x, touch.position.y - clickPos.y);
                        if (direction.magnitude <= maxDistance)
                        {
                            joyStick.localPosition = direction;
                        }
                        else
                        {
                            Vector3 viewJoyStick = Vector3.zero;
                            viewJoyStick.x = direction.normalized.x * maxDistance;
                            viewJoyStick.y = direction.normalized.y * maxDistance;
                            joyStick.localPosition = viewJoyStick;
                        }
                        // Example: an offset of 50 pixels with maxDistance 100 gives 0.5, and 250
                        // pixels gives 1. A zero offset normalizes to a zero vector.
                        float newMagnitude = direction.magnitude / maxDistance > 1 ? 1 : direction.magnitude / maxDistance;
                        iMove.move((direction.normalized * newMagnitude));
                    }
                }
            }
            else
            {
                if (iMove != null)
                {
                    // Sending zero each frame stops the plane once the stick is released.
                    iMove.move(Vector2.zero);
                }
            }
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            isClicked = false;
            joyStick.transform.localPosition = originalPosition;
            // -1 matches no finger id, because Unity finger ids start at 0.
            pointerID = -1;
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            isClicked = true;
            clickPos = eventData.position;
            pointerID = eventData.pointerId;
        }
    }
}
