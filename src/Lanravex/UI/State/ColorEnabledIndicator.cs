/*
 * Tints a graphic with enabledColor or disabledColor to match an Enableable's state, but only when
 * Refresh is called.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Lanravex.UI.State
{
    public class ColorEnabledIndicator : MonoBehaviour
    {
        public Enableable enableable;
        public Graphic graphic;
        public Color enabledColor;
        public Color disabledColor;

        public void Refresh()
        {
            graphic.color = enableable.IsEnabled() ? enabledColor : disabledColor;
        }
    }
}
