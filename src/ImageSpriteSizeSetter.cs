/*
 * Keeps an Image sized for its sprite. It uses the sprite's native size, or the native size scaled
 * down, with the same aspect ratio, to fit inside viewSize. Update recalculates when the sprite
 * changes, or, in fit mode, when the rect's whole-number size drifts from targetSize. Reset finds
 * the Image and takes the rect's current size as viewSize.
 */
using UnityEngine;
using UnityEngine.UI;


public class ImageSpriteSizeSetter : MonoBehaviour
{
    //目标View;
    [SerializeField] private Image _view;
    [ReadOnly] [SerializeField] private Sprite preSprite;
    /// <summary>
    /// The Image is found lazily on first use, which also refreshes viewSize.
    /// </summary>
    public Image view
    {
        get
        {
            if (_view == null)
            {
                GetTargetComponent();
            }
            return _view;
        }
    }
    //目标View的最大显示范围;
    public Vector2 viewSize = new Vector2(96f, 96f);
    public RectTransform rectTransform
    {
        get
        {
            if (view != null)
            {
                return view.rectTransform;
            }

            // Without an Image, the object's own transform is used, which is null if it is not a
            // RectTransform.
            return transform as RectTransform;
        }
    }

    public bool setNativeSize = true;
    [ReadOnly] [SerializeField] private Vector2 targetSize = Vector2.one * 100f;
    
    [SerializeField][ReadOnly]
    private Vector3 sizeScale = Vector2.one;
    [ReadOnly] [SerializeField] private Vector2 sourceSize = Vector2.one * 100f;

    void Reset()
    {
        GetTargetComponent();
    }

    void GetTargetComponent()
    {
        _view = GetComponent<Image>();
        if (_view != null)
        {
            UpdateViewSizeize();
        }
    }

    public void OnEnable()
    {
        // Records the current sprite, so only later changes trigger a recalculation.
        preSprite = view.sprite;
    }

    void Awake()
    {
    }

    void Start()
    {
    }

    void Update()
    {
        // Sizes are compared after truncating to int, so fractional differences do not cause a
        // recalculation each frame.
        if (view != null && (preSprite != view.sprite || (!setNativeSize && ((int)rectTransform.rect.size.x != (int)targetSize.x || (int)rectTransform.rect.size.y != (int)targetSize.y))))
        {
            CaculateSize();
        }
    }

    public void SetSprite(Sprite targetSprite)
    {
        view.sprite = targetSprite;
        if(enabled)
            CaculateSize();
    }
    [ContextMenu("CaculateSize")]
    public void CaculateSize()
    {
        if (view == null)
        {
            return;
        }
        preSprite = view.sprite;
        // It always starts from native size, so sourceSize is the sprite's own pixel size.
        view.SetNativeSize();

        if (!setNativeSize)
        {
            sourceSize = rectTransform.rect.size;
            sizeScale = new Vector3(viewSize.x / sourceSize.x, viewSize.y / sourceSize.y, 0f);
            // Including 1 in the minimum means the image shrinks but never grows. For example, a
            // 200x50 sprite in a 96x96 view gives scales of 0.48 and 1.92, so the factor is 0.48
            // and the size is 96x24.
            var y = Mathf.Min(1f, sizeScale.x, sizeScale.y);
            sizeScale.z = y;
            // Rounding up keeps the size at whole pixels, matching the int comparison in Update.
            targetSize = new Vector2(Mathf.CeilToInt(sourceSize.x * y), Mathf.CeilToInt(sourceSize.y * y));
            rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, targetSize.x);
            rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, targetSize.y);
        }
    }
    [ContextMenu("UpdateViewSizeize")]
    public void UpdateViewSizeize()
    {
        if (view == null)
        {
            return;
        }
        // The current rect size becomes the box that later sprites must fit in.
        viewSize = rectTransform.rect.size;
    }

}
