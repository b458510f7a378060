using System.Collections.Generic;

namespace milaTor.Widget
{
    /// <summary>
    /// A widget made of tab widgets, one of which is shown at a time.
    /// </summary>
    public class CompositieWidget : Widget
    {
        public List<Widget> tabWidgets = new List<Widget>();

        public void ShowTab(WidgetName name)
        {
            for (int i = 0; i < tabWidgets.Count; i++)
            {
                ToggleTabWidget(tabWidgets[i], tabWidgets[i].widgetName == name);
            }
        }

        public void ToggleTabWidget(Widget tab, bool show)
        {
            tab.gameObject.SetActive(show);
        }

        /// <summary>
        /// Updates the tabs that are shown.
        /// </summary>
        public override void UpdateWidget()
        {
            base.UpdateWidget();
            for (int i = 0; i < tabWidgets.Count; i++)
            {
                if (tabWidgets[i].gameObject.activeSelf)
                {
                    tabWidgets[i].UpdateWidget();
                }
            }
        }
    }
}
