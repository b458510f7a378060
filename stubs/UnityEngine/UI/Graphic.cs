// Stand-in for Unity UI (Graphic, Image, Text): keeps what would be drawn; no canvas rendering.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
        public Material material;
        public RectTransform rectTransform
        {
            get
            {
                var rt = transform as RectTransform;
                // Adds a RectTransform when one is missing; Unity's Graphic only looks one up and
                // relies on RequireComponent.
                return rt != null ? rt : gameObject.AddComponent<RectTransform>();
            }
        }
        public virtual void SetNativeSize() { }
    }

    public abstract class MaskableGraphic : Graphic
    {
        public bool maskable = true;
    }

    public class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public Sprite sprite, overrideSprite;
        public Type type;
        float _fillAmount = 1f;
        public float fillAmount { get { return _fillAmount; } set { _fillAmount = Mathf.Clamp01(value); } }
        public override void SetNativeSize()
        {
            var s = overrideSprite != null ? overrideSprite : sprite;
            if (s == null) return;
            rectTransform.sizeDelta = new Vector2(s.rect.width, s.rect.height);
        }
    }

    public class Text : MaskableGraphic
    {
        public string text = "";
        public Font font;
        public FontStyle fontStyle;
        public int fontSize = 14;
    }
}
