/*
 * Base for components holding an on/off setting that callers toggle.
 */
using UnityEngine;

namespace Lanravex.UI.State
{
    public abstract class Enableable : MonoBehaviour
    {
        public abstract bool IsEnabled();

        public abstract void ToggleEnabled();
    }
}
