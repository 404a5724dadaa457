// Small working replacement for the EaseTools tween component that the menus move with.
using UnityEngine;

namespace EaseTools
{
    /// <summary>
    /// Moves, turns and scales its transform over time, frame by frame. Each tween takes its ends when
    /// it starts, so fields set later move only the next one.
    /// </summary>
    public class EaseUI : MonoBehaviour
    {
        public Vector3 StartPosition;
        public Vector3 FinalPosition;
        public Vector3 StartScale;
        public float StartAngle = 90f;
        public float DurationPos = 0.5f;
        public float DurationRot = 0.5f;

        Vector3 moveFrom, moveTo, scaleFrom, scaleTo;
        float moveTime = -1, turnTime = -1, scaleTime = -1;

        /// <summary>Slides localPosition from StartPosition to FinalPosition.</summary>
        public void MoveIn() { Move(StartPosition, FinalPosition); }

        /// <summary>Slides localPosition back to StartPosition.</summary>
        public void MoveOut() { Move(transform.localPosition, StartPosition); }

        /// <summary>Turns from StartAngle back to 0.</summary>
        public void RotateIn()
        {
            turnTime = 0;
            transform.localRotation = Quaternion.Euler(0, 0, StartAngle);
        }

        /// <summary>Grows localScale from StartScale to 1.</summary>
        public void ScaleIn() { Scale(StartScale, Vector3.one); }

        /// <summary>Shrinks localScale back to StartScale.</summary>
        public void ScaleOut() { Scale(transform.localScale, StartScale); }

        void Move(Vector3 from, Vector3 to)
        {
            moveFrom = from;
            moveTo = to;
            moveTime = 0;
            transform.localPosition = from;
        }

        void Scale(Vector3 from, Vector3 to)
        {
            scaleFrom = from;
            scaleTo = to;
            scaleTime = 0;
            transform.localScale = from;
        }

        void Update()
        {
            if (moveTime >= 0) transform.localPosition = Vector3.Lerp(moveFrom, moveTo, Advance(ref moveTime, DurationPos));
            if (turnTime >= 0) transform.localRotation = Quaternion.Euler(0, 0, StartAngle * (1 - Advance(ref turnTime, DurationRot)));
            if (scaleTime >= 0) transform.localScale = Vector3.Lerp(scaleFrom, scaleTo, Advance(ref scaleTime, DurationRot));
        }

        /// <summary>The tween's progress from 0 to 1; at 1 the tween ends.</summary>
        static float Advance(ref float time, float duration)
        {
            time += Time.deltaTime;
            float t = duration <= 0 ? 1 : time / duration;
            if (t >= 1 - 1e-4f)
            {
                time = -1;
                return 1;
            }
            return t;
        }
    }
}
