using UnityEngine;

namespace milaTor.Widget
{
    /// <summary>
    /// A panel that WidgetManager loads from "UIPrefab/<widgetName>" and keeps on its stack.
    /// </summary>
    public class Widget : MonoBehaviour
    {
        public WidgetName widgetName;

        protected virtual void Awake()
        {
        }

        public virtual void UpdateWidget()
        {
        }

        /// <summary>
        /// Takes this widget off the manager's stack; called from OnDestroy.
        /// </summary>
        public void DestroyWidget()
        {
            if (WidgetManager.HasInstance)
            {
                WidgetManager.Instance.Remove(this);
            }
        }
    }
}
