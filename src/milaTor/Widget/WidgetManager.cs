using System.Collections.Generic;
using UnityEngine;

namespace milaTor.Widget
{
    /// <summary>
    /// Stack of widgets loaded from "UIPrefab/<WidgetName>" under root (or this object); the last
    /// pushed is on top.
    /// </summary>
    public class WidgetManager : wSingleton<WidgetManager>
    {
        public Transform root;
        private List<Widget> stack = new List<Widget>();

        public int nowStackSize
        {
            get { return stack.Count; }
        }

        /// <summary>
        /// Shows a new widget on top. The one below is hidden (hideLast) or popped (destroyLast);
        /// clearStack pops all first.
        /// </summary>
        public Widget Push(WidgetName name, bool withTween, bool hideLast = false, bool destroyLast = false, bool clearStack = false, bool updateWidget = true)
        {
            while (stack.Count > 0 && (clearStack || destroyLast))
            {
                Pop(false);
                destroyLast = false;
            }
            if (stack.Count > 0 && hideLast)
            {
                stack[stack.Count - 1].gameObject.SetActive(false);
            }

            string path = name == WidgetName.FirstPurchaseTipPanel ? "UIPrefab/FirstPuechaseTipPanel" : "UIPrefab/" + name;
            GameObject go = (GameObject)Instantiate(Resources.Load<GameObject>(path));
            go.transform.SetParent(root != null ? root : transform, false);
            go.SetActive(true);
            Widget widget = go.GetComponent<Widget>();
            widget.widgetName = name;
            stack.Add(widget);

            UITween tween = go.GetComponent<UITween>();
            if (withTween && tween != null)
            {
                tween.Show(true);
            }
            if (updateWidget)
            {
                widget.UpdateWidget();
            }
            return widget;
        }

        /// <summary>
        /// Pushes a CompositieWidget showing the tab named tabName.
        /// </summary>
        public Widget Push(WidgetName compositeName, WidgetName tabName, bool withTween, bool hideLast = false, bool destroyLast = false, bool clearStack = false, bool updateWidget = true)
        {
            CompositieWidget composite = (CompositieWidget)Push(compositeName, withTween, hideLast, destroyLast, clearStack, false);
            composite.ShowTab(tabName);
            if (updateWidget)
            {
                composite.UpdateWidget();
            }
            return composite;
        }

        /// <summary>
        /// Destroys the top widget, after its hide tween when withTween, and shows the one below.
        /// </summary>
        public void Pop(bool withTween)
        {
            Widget top = stack[stack.Count - 1];
            stack.RemoveAt(stack.Count - 1);
            UITween tween = top.GetComponent<UITween>();
            if (withTween && tween != null)
            {
                tween.Hide(true);
                Destroy(top.gameObject, tween.duration);
            }
            else
            {
                Destroy(top.gameObject);
            }
            if (stack.Count > 0)
            {
                stack[stack.Count - 1].gameObject.SetActive(true);
            }
        }

        public Widget GetWidget(WidgetName name)
        {
            return stack.FindLast(widget => widget.widgetName == name);
        }

        public void Remove(Widget widget)
        {
            stack.Remove(widget);
        }
    }
}
