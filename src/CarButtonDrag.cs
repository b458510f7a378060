/*
 * Turns a dragged RectTransform into a paged scroller. While dragging, it moves the content with
 * the pointer and works out nowPage from the content's distance to its start position. On drag end
 * it reports the page and may step one page for a quick flick. Each frame while not dragging, it
 * eases the content toward the position of nowPage. Pages lie pageDistance apart toward negative x
 * or y from the anchored position saved in Awake, and nowPage is kept between 0 and maxPage-1.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

public class CarButtonDrag : PageSelect, IPointerUpHandler,IDragHandler , IPointerDownHandler,IEndDragHandler{



	public bool draging=false;
	public  RectTransform rectTransfrom;

	public float moveScale=3f;
	public bool moveY;
	public bool fixLimit;
	Vector2 oldPosition;

	public Vector2 _movePosition;
	public float moveSpeed=5;
	public float movePageByDragSpeed = 50;

	public bool moveX=true;

	public float pageDistance=1280;
	Vector2 vec = Vector2.zero;
	Vector2 oldAnchoredPosition;
	float screenScale;

	public int oldPage;

	public string SendMessageUpwards="DragEnd";

	public bool useSendMessageUpwards=false;

	public void SendDragEnd()
	{
		if (useSendMessageUpwards) {
			// The message carries nowPage as it stood when the drag ended, before the flick step
			// in OnEndDrag; DontRequireReceiver avoids an error when nothing handles it.
			gameObject.SendMessageUpwards (SendMessageUpwards, nowPage, SendMessageOptions.DontRequireReceiver);
		} else {
			gameObject.SendMessage (SendMessageUpwards, nowPage, SendMessageOptions.DontRequireReceiver);
		}
	}
	void Awake()
	{

		// Scales pointer deltas to an 800-pixel-wide reference, so on a 1600-pixel screen a delta
		// counts half.
		screenScale=800.0f/Screen.width;
		oldAnchoredPosition=rectTransfrom.anchoredPosition;
		
	}
	public void OnPointerUp(PointerEventData eventData)
	{


	}
	public void OnPointerDown(PointerEventData eventData)
	{
		// Remembers the page at press time so OnEndDrag can tell whether the drag itself already
		// changed page.
		oldPage=nowPage;
	}
	public void OnEndDrag(PointerEventData eventData)
	{

		SendDragEnd();


		draging = false;
		// A drag that crossed to another page keeps that page; only a drag still on its starting
		// page is stepped by the last frame's delta.
		if (nowPage != oldPage) {
			return;
		} else {
			if(moveX)
			{
				// A last delta beyond movePageByDragSpeed toward positive x goes back one page;
				// one toward negative x goes forward one page.
				if (vec.x > movePageByDragSpeed)
				{
					nowPage--;
					
					
				}
				if (vec.x < -movePageByDragSpeed)
				{
					nowPage++;
					
				}
			}
			if(moveY)
			{
				if (vec.y > movePageByDragSpeed)
				{
					nowPage--;
					
					
				}
				if (vec.y < -movePageByDragSpeed)
				{
					nowPage++;
					
				}
			}
		}
		if (nowPage < 0)
		{
			nowPage = 0;
		}
		if (nowPage > maxPage-1)
		{
			nowPage = maxPage-1;
		}

	}

	public void OnDrag(PointerEventData eventData)
	{
        
		Vector2 move=rectTransfrom.anchoredPosition;
		move-=oldAnchoredPosition;
		if (moveX) {
			nowPage=-Mathf.RoundToInt((float)((move.x)/pageDistance));

		}
		if(moveY)
		{
			// The vertical rule adds half a page before rounding, so it changes page only once a
			// whole page is passed: with pageDistance 1280, an offset of -1000 gives page 0 here,
			// where the horizontal rule gives round(0.78) = 1.
			nowPage=-Mathf.RoundToInt((float)((move.y+(pageDistance*0.5f))/pageDistance));
		}

		if (nowPage < 0)
		{
			nowPage = 0;

		}
		if (nowPage > maxPage-1)
		{
			nowPage = maxPage-1;
		}
		_movePosition=move;
		move= eventData.delta*moveScale*screenScale;
		if(moveX==false)
		{
			move.x=0;
		}
		if(moveY==false)
		{
			move.y=0;
		}
		rectTransfrom.anchoredPosition+=move;
		// Keeps the offset between 0 and -(maxPage-1)*pageDistance, e.g. 0 to -2560 for three
		// pages of 1280.
		if (fixLimit) {
			if(moveX)
			{
				if(rectTransfrom.anchoredPosition.x-oldAnchoredPosition.x<-(maxPage-1)*pageDistance)
				{
					 move=rectTransfrom.anchoredPosition;
					move.x=-(maxPage-1)*pageDistance+oldAnchoredPosition.x;
					rectTransfrom.anchoredPosition=move;
				}
				if(rectTransfrom.anchoredPosition.x-oldAnchoredPosition.x>0)
				{
					move=rectTransfrom.anchoredPosition;
					move.x=0+oldAnchoredPosition.x;
					rectTransfrom.anchoredPosition=move;
				}
			}
			if(moveY)
			{
				if(rectTransfrom.anchoredPosition.y-oldAnchoredPosition.y<-(maxPage-1)*pageDistance)
				{
					move=rectTransfrom.anchoredPosition;
					move.y=-(maxPage-1)*pageDistance+oldAnchoredPosition.y;
					rectTransfrom.anchoredPosition=move;
				}
				if(rectTransfrom.anchoredPosition.y-oldAnchoredPosition.y>0)
				{
					move=rectTransfrom.anchoredPosition;
					move.y=0+oldAnchoredPosition.y;
					rectTransfrom.anchoredPosition=move;
				}
			}
		}

		draging = eventData.dragging;
		// Keeps the last frame's delta as the flick speed that OnEndDrag reads.
		vec = eventData.delta;
		         

	}


	void Update()
	{
		if (draging == false) {
			if(moveX)
			{
				// Moves the fraction moveSpeed*deltaTime of the remaining distance each frame, so
				// the content slows as it nears the page.
				rectTransfrom.anchoredPosition = Vector2.Lerp(
					rectTransfrom.anchoredPosition, 
					new Vector2(-(nowPage)*pageDistance+oldAnchoredPosition.x,oldAnchoredPosition.y), 
					moveSpeed*Time.deltaTime);
			}
			if(moveY)
			{
				rectTransfrom.anchoredPosition = Vector2.Lerp(
					rectTransfrom.anchoredPosition, 
					new Vector2(oldAnchoredPosition.x,-(nowPage)*pageDistance+oldAnchoredPosition.y), 
					moveSpeed*Time.deltaTime);
			}
		}
	}

}
