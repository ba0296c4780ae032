using UnityEngine;

namespace Test
{
    /// <summary>
    /// Receives the joystick's direction each frame, a vector of length 0..1.
    /// </summary>
    public interface IMove
    {
        void move(Vector2 direction);
    }
}
