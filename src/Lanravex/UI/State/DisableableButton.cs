using UnityEngine;
using UnityEngine.UI;

namespace Lanravex.UI.State
{
    /// <summary>
    /// Menu.SetAllButtonsEnabled keeps the Button non-interactable while isEnabled is false.
    /// </summary>
    [RequireComponent(typeof(Button))]
    public class DisableableButton : MonoBehaviour
    {
        public bool isEnabled = true;

        public void SetEnabled(bool enabled)
        {
            isEnabled = enabled;
            GetComponent<Button>().interactable = enabled;
        }
    }
}
