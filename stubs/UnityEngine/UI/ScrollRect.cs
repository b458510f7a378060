// Stand-in for Unity UI (ScrollRect): scroll state only; no dragging physics.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class ScrollRect : UIBehaviour
    {
        public RectTransform content, viewport;
        public bool horizontal = true, vertical = true, inertia = true;
        public Vector2 velocity;
        /// <summary>
        /// Plain stored values; Unity's ScrollRect derives them from the content and moves it when
        /// they are set.
        /// </summary>
        public float horizontalNormalizedPosition, verticalNormalizedPosition;
        public Vector2 normalizedPosition
        {
            get { return new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition); }
            set { horizontalNormalizedPosition = value.x; verticalNormalizedPosition = value.y; }
        }
        public void StopMovement() { velocity = Vector2.zero; }
    }
}
