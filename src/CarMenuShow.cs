/*
 * Car selection card. A click clears the highlight on every registered card through the
 * "setUnselect" notification, then highlights this card.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
  
public class CarMenuShow : MonoBehaviour
{
    public Image selectImg;//小车选中时的图片
    public Image carImg;//小车示意图片
    public Image unlockImg;//小车解锁的图标
    // Use this for initialization
    void Start()
    {
        setUnselect();
        NotificationCenter.DefaultCenter.AddObserver(this as Component, "setUnselect");//添加遮盖的效果
    }

    public void setSelect()
    {
        selectImg.enabled = true;
    }
    
    public void setUnselect()
    {
        selectImg.enabled = false;
    }
    
    public void setLock()
    {
        unlockImg.enabled = true;
    }
    public void setUnLock()
    {
        unlockImg.enabled = false;
    }
    //更换汽车图片
    public void car(string name)
    {
        // If no sprite exists at Resources/Icon/<name>, the load returns null and the card is left
        // blank.
        Sprite photo = (Sprite)Resources.Load<Sprite>("Icon/"+name);
        carImg.sprite = photo;
    }
    public void click()
    {
        // Broadcast before selecting: this card also receives setUnselect, so reversing the two
        // lines would clear its own highlight.
        NotificationCenter.DefaultCenter.PostNotification(this as Component, "setUnselect");
        setSelect();
    }
    // Update is called once per frame
	void Update () 
	{
	    
	}
}
