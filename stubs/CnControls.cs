// Stand-in for the CnControls on-screen joystick (CnControls.CnInputManager): the host sets each
// axis as the player's thumb would; an unset axis reads 0.
using System.Collections.Generic;

namespace CnControls
{
    public static class CnInputManager
    {
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;
    }
}
