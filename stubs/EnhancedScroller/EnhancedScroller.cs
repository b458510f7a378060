// Stand-in for EnhancedScroller (EnhancedUI.EnhancedScroller): the scroller and cell view types that src's delegates name.
using UnityEngine;

namespace EnhancedUI.EnhancedScroller
{
    public class EnhancedScroller : MonoBehaviour { }

    public class EnhancedScrollerCellView : MonoBehaviour { }
}
