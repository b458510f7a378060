// Stand-in for Unity UI (Selectable, Button, Slider): state and events; clicks arrive as onClick.Invoke().
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour
    {
        public bool interactable = true;
        public Graphic targetGraphic;
        public Image image
        {
            // Falls back to GetComponent<Graphic>() when targetGraphic is unset; Unity's
            // Selectable.image only casts targetGraphic.
            get { var g = targetGraphic != null ? targetGraphic : GetComponent<Graphic>(); return g as Image; }
            set { targetGraphic = value; }
        }
        /// <summary>
        /// Ignores CanvasGroups; Unity's IsInteractable also requires parent groups to allow
        /// interaction.
        /// </summary>
        public bool IsInteractable() { return interactable; }
    }

    public class Button : Selectable
    {
        [System.Serializable]
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Slider : Selectable
    {
        [System.Serializable]
        public class SliderEvent : UnityEvent<float> { }
        public SliderEvent onValueChanged = new SliderEvent();
        public float minValue, maxValue = 1f;
        public bool wholeNumbers;
        float _value;
        public float value
        {
            get { return _value; }
            set
            {
                float v = Mathf.Clamp(value, minValue, maxValue);
                if (wholeNumbers) v = Mathf.Round(v);
                if (v == _value) return;
                _value = v;
                onValueChanged.Invoke(v);
            }
        }
        public float normalizedValue
        {
            get { return Mathf.Approximately(minValue, maxValue) ? 0f : Mathf.InverseLerp(minValue, maxValue, _value); }
            set { this.value = Mathf.Lerp(minValue, maxValue, value); }
        }
    }
}
