// Stand-in for the Unity engine (RectTransform): UI layout values kept and tied to localPosition; no layout pass.
namespace UnityEngine
{
    public class RectTransform : Transform
    {
        public enum Axis { Horizontal, Vertical }

        Vector2 _anchorMin = new Vector2(0.5f, 0.5f), _anchorMax = new Vector2(0.5f, 0.5f), _pivot = new Vector2(0.5f, 0.5f);
        public Vector2 sizeDelta = new Vector2(100f, 100f);

        Rect ParentRect { get { var p = parent as RectTransform; return p != null ? p.rect : new Rect(0f, 0f, 0f, 0f); } }
        Vector2 AnchorRef
        {
            get
            {
                Rect r = ParentRect;
                return new Vector2(r.xMin + r.width * Mathf.Lerp(_anchorMin.x, _anchorMax.x, _pivot.x),
                                   r.yMin + r.height * Mathf.Lerp(_anchorMin.y, _anchorMax.y, _pivot.y));
            }
        }

        public Vector2 anchoredPosition
        {
            get { Vector3 p = localPosition; Vector2 a = AnchorRef; return new Vector2(p.x - a.x, p.y - a.y); }
            set { Vector2 a = AnchorRef; localPosition = new Vector3(a.x + value.x, a.y + value.y, localPosition.z); }
        }
        public Vector3 anchoredPosition3D
        {
            get { Vector2 a = anchoredPosition; return new Vector3(a.x, a.y, localPosition.z); }
            set { anchoredPosition = new Vector2(value.x, value.y); Vector3 p = localPosition; localPosition = new Vector3(p.x, p.y, value.z); }
        }

        void KeepAnchored(System.Action change) { Vector2 a = anchoredPosition; change(); anchoredPosition = a; }
        public Vector2 anchorMin { get { return _anchorMin; } set { KeepAnchored(() => _anchorMin = value); } }
        public Vector2 anchorMax { get { return _anchorMax; } set { KeepAnchored(() => _anchorMax = value); } }
        public Vector2 pivot { get { return _pivot; } set { KeepAnchored(() => _pivot = value); } }

        Vector2 Size
        {
            get
            {
                Rect r = ParentRect;
                return new Vector2(r.width * (_anchorMax.x - _anchorMin.x) + sizeDelta.x, r.height * (_anchorMax.y - _anchorMin.y) + sizeDelta.y);
            }
        }
        public Rect rect { get { Vector2 s = Size; return new Rect(-_pivot.x * s.x, -_pivot.y * s.y, s.x, s.y); } }

        public Vector2 offsetMin
        {
            get { Vector2 a = anchoredPosition; return new Vector2(a.x - sizeDelta.x * _pivot.x, a.y - sizeDelta.y * _pivot.y); }
            set
            {
                Vector2 o = value - offsetMin;
                sizeDelta -= o;
                anchoredPosition += new Vector2(o.x * (1f - _pivot.x), o.y * (1f - _pivot.y));
            }
        }
        public Vector2 offsetMax
        {
            get { Vector2 a = anchoredPosition; return new Vector2(a.x + sizeDelta.x * (1f - _pivot.x), a.y + sizeDelta.y * (1f - _pivot.y)); }
            set
            {
                Vector2 o = value - offsetMax;
                sizeDelta += o;
                anchoredPosition += new Vector2(o.x * _pivot.x, o.y * _pivot.y);
            }
        }

        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            Rect r = ParentRect;
            if (axis == Axis.Horizontal) sizeDelta = new Vector2(size - r.width * (_anchorMax.x - _anchorMin.x), sizeDelta.y);
            else sizeDelta = new Vector2(sizeDelta.x, size - r.height * (_anchorMax.y - _anchorMin.y));
        }
    }
}
