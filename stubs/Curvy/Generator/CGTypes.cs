// Stand-in for Curvy Generator (FluffyUnderware.Curvy.Generator): the module, data and slot types that src's generator interfaces name.
using UnityEngine;

namespace FluffyUnderware.Curvy.Generator
{
    public class CGModule : MonoBehaviour
    {
    }

    public class CGData
    {
    }

    public class CGModuleInputSlot
    {
    }

    public class CGModuleOutputSlot
    {
    }

    public class CGDataRequestParameter
    {
    }
}
