/*
 * Shows world objects as UI images on a minimap. MiniMapPoint and MiniMapKuai components register
 * through the static `single` instance, which creates an Image under `map` for each. Points are
 * kept in `points` and moved every frame, while Kuai images are placed once and not tracked. Each
 * frame FreashPoints maps a point's world x/z to `centeroffset + xz * scale` and turns it by the
 * object's yaw. It also clamps always-shown markers to a rectangle or a circle, and can pan `map`
 * and rotate `center` after the player marker. CloseBigMap tweens the panel back to the size and
 * position saved in Awake.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class MiniMap : MonoBehaviour,IPointerDownHandler {

    public List<MiniMapPoint> points;
    /// <summary>
    /// World positions of these four transforms bound always-shown markers: index 0 gives the top
    /// y, 1 the bottom y, 2 the left x and 3 the right x. Start also derives `range` from 0 and 1.
    /// </summary>
    public Transform[] limits;
    /// <summary>
    /// World-to-UI factor: with scale 2 and a zero centeroffset, an object at world x 10, z -5 is
    /// placed at anchored (20, -10).
    /// </summary>
    public float scale=1;
    public float range=1;
    public RectTransform map;
    public RectTransform center;
    public ScrollRect drager;
    public Vector2 centeroffset;

    public bool followPlayer=false;

    public bool isAngleFollowPlayer = false;

    public bool setTimeScale = false;

    /// <summary>
    /// Set in Awake. Marker registration calls do nothing while this is null.
    /// </summary>
    public static MiniMap single;

    public bool useRange=false;

    public Button closeButton;
    /// <summary>
    /// oldPos and oldSize are recorded in Awake and restored by CloseBigMap's tweens.
    /// </summary>
    Vector2 oldPos;
    Vector2 oldSize;
    bool isOpen = false;

    public GameObject closePanel;
    public GameObject openButton;

    RectTransform rectTransform;
    // Use this for initialization
    void Awake () {
        rectTransform = GetComponent<RectTransform>();
        single = this;
        drager.enabled = false;
        closeButton.onClick.AddListener(OnClose);
        closeButton.gameObject.SetActive(false);
        // Read before any tween can change the panel, so the values are the layout's starting
        // state.
        oldPos = GetComponent<RectTransform>().anchoredPosition;
        oldSize = GetComponent<RectTransform>().sizeDelta;
    }
	void Start () {
        // Half the vertical gap between the top and bottom limits: limits at y 300 and 100 give a
        // range of 100.
        range = (limits[0].transform.position.y - limits[1].transform.position.y) / 2;

        // Recomputes the same value two seconds later. Invoke finds the method by its string name,
        // so renaming DelaySetRange stops this call without an error.
        Invoke("DelaySetRange", 2);
    }

    public void DelaySetRange()
    {
        range = (limits[0].transform.position.y - limits[1].transform.position.y) / 2;
    }
	// Update is called once per frame
	void Update () {
        FreashPoints();
	}
    [ContextMenu("Open")]
    public void OpenBigMap()
    {
        
    }

    void OpenOver()
    {

    }

    [ContextMenu("Close")]
    public void CloseBigMap()
    {
        
        closePanel.SetActive(false);
        openButton.SetActive(true);


        isAngleFollowPlayer = true;
        drager.enabled = false;
        isOpen = false;
        // Both tweens run over 0.5 seconds through DOTween, while the lines after them reset the
        // pan and rotation at once.
        GetComponent<RectTransform>().DOSizeDelta(oldSize,0.5f);
        GetComponent<RectTransform>().DOAnchorPos(oldPos,0.5f);
        map.anchoredPosition = Vector2.zero;
        center.anchoredPosition = Vector2.zero;
        center.transform.eulerAngles = Vector3.zero;
        followPlayer = true;
        closeButton.gameObject.SetActive(false);
        TimeManager.scale = 1;
    }

    /// <summary>
    /// Static scratch values are reused on every iteration and every frame rather than building new
    /// vectors.
    /// </summary>
    static Vector2 positionSave = Vector2.zero;
    static Vector3 vec3Save = Vector3.zero;
    static float angleSave = 0;
    void FreashPoints()
    {
        for (int i = 0; i < points.Count; i++)
        {//将miniInUi点放到指定坐标
            // World z becomes UI y, flattening the ground plane onto the map.
            positionSave.x = points[i].transform.position.x;
            positionSave.y = points[i].transform.position.z;
            points[i].inMiniMapUI.rectTransform.anchoredPosition = this.centeroffset + positionSave * this.scale;
            // Yaw is negated because a positive Unity y rotation turns clockwise seen from above,
            // while a positive UI z rotation turns counter-clockwise.
            points[i].inMiniMapUI.transform.localEulerAngles = new Vector3(0,0,-points[i].transform.eulerAngles.y);
            if (points[i].alwaysShow)
            {
                // The clamping works in world space, because the limits and center are compared by
                // their transform positions.
                vec3Save = points[i].inMiniMapUI.transform.position;
                if (!useRange)
                {
                    // Clamps each axis on its own: a marker at world y 350 with a top limit of 300
                    // is moved to 300, and its x is kept if it lies between the left and right
                    // limits.
                    if (vec3Save.y > limits[0].position.y)
                    {
                        vec3Save.y = limits[0].position.y;
                    }
                    if (vec3Save.y < limits[1].position.y)
                    {
                        vec3Save.y = limits[1].position.y;
                    }
                    if (vec3Save.x < limits[2].position.x)
                    {
                        vec3Save.x = limits[2].position.x;
                    }
                    if (vec3Save.x > limits[3].position.x)
                    {
                        vec3Save.x = limits[3].position.x;
                    }
                }
                else
                {
                    // Pulls the marker back onto the circle: with center (0,0), range 100 and a
                    // marker at (300,400), the distance is 500, so it moves to (60,80).
                    if (Vector3.Distance(vec3Save, center.position) > range)
                    {
                        vec3Save = center.position + (vec3Save - center.position).normalized * range;
                    }
                }
                points[i].inMiniMapUI.transform.position = vec3Save;
            }

            if(followPlayer)
            {
                // If several Player-type points exist, the last one in the list sets the final
                // pan.
                if (points[i].type == MiniMapPoint.MiniPointType.Player)
                {
                    // Offsets `map` by the negative of the player marker's anchored position,
                    // which moves the map under the marker.
                    map.anchoredPosition = -points[i].inMiniMapUI.rectTransform.anchoredPosition;
                }
            }

            if (isAngleFollowPlayer)
            {
                if (points[i].type == MiniMapPoint.MiniPointType.Player)
                {
                    // Counter-rotates `center` by the player marker's rotation, so the player's
                    // heading stays fixed on screen.
                    center.localEulerAngles = -points[i].inMiniMapUI.transform.localEulerAngles;
                }

            }
          
        }
    }

    /// <summary>
    /// Matches by reference and destroys the point's UI image before dropping it from the list.
    /// </summary>
    public void RemovePoint(MiniMapPoint miniPoint)
    {
        

        for (int i = 0; i < points.Count; i++)
        {
            if (points[i] == miniPoint)
            {
                if (points[i].inMiniMapUI != null)
                {
                    Destroy(points[i].inMiniMapUI.gameObject);
                }
                points.RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// The image is positioned and rotated only here. It is never added to `points`, so
    /// FreashPoints does not move it afterwards.
    /// </summary>
    public void AddMapKuai(MiniMapKuai miniMapKuai)
    {

        GameObject newPoiont = new GameObject();
        newPoiont.name = miniMapKuai.gameObject.name;
        miniMapKuai.inMiniMapUI = newPoiont.AddComponent<Image>();
        miniMapKuai.inMiniMapUI.sprite = miniMapKuai.mapSprite;
        newPoiont.transform.SetParent(map);
        miniMapKuai.inMiniMapUI.rectTransform.sizeDelta = new Vector2(miniMapKuai.size,miniMapKuai.size);
        newPoiont.transform.localScale = Vector3.one;
        newPoiont.transform.localPosition = new Vector3(miniMapKuai.transform.position.x , miniMapKuai.transform.position.z, 0);
        miniMapKuai.inMiniMapUI.rectTransform.anchoredPosition = centeroffset + new Vector2(miniMapKuai.transform.position.x, miniMapKuai.transform.position.z) * scale;
        newPoiont.transform.localEulerAngles = new Vector3(0, 0, -miniMapKuai.transform.eulerAngles.y);
        // UI children draw in sibling order, so moving to the first sibling draws this image
        // beneath the point markers.
        newPoiont.transform.SetAsFirstSibling();
        miniMapKuai.inMiniMapUI.color = miniMapKuai.uiColor;
    }

    /// <summary>
    /// The reference check makes repeated registration, such as from both Start and OnEnable,
    /// create only one image. Its position is left to the next FreashPoints pass.
    /// </summary>
    public void AddPoint(MiniMapPoint miniPoint)
    {
        for (int i = 0; i < points.Count; i++)
        {
            if (points[i] == miniPoint)
            {
                return;
            }
        }

        GameObject newPoiont = new GameObject();
        newPoiont.name = miniPoint.gameObject.name;
        miniPoint.inMiniMapUI = newPoiont.AddComponent<Image>();
        miniPoint.inMiniMapUI.sprite = miniPoint.pointSptite;
        newPoiont.transform.SetParent(map);
        miniPoint.inMiniMapUI.rectTransform.sizeDelta =new Vector2(miniPoint.width, miniPoint.height);
        newPoiont.transform.localScale = Vector3.one;
        miniPoint.inMiniMapUI.color = miniPoint.uiColor;

        points.Add(miniPoint);
    }

    /// <summary>
    /// A click reaches OpenBigMap only while `isOpen` is false.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        if (isOpen == false)
        {
            OpenBigMap();
        }
    }

    public void OnClose()
    {
        CloseBigMap();
    }

}
