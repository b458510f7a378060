// Stand-in for EasyTouch Controls (ETCInput): named axes that the host or a test sets; unset axes read 0.
using System.Collections.Generic;

public static class ETCInput
{
    static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

    public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0f;

    public static void SetAxis(string axisName, float value) => axes[axisName] = value;
}
