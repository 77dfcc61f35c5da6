using UnityEngine;

namespace Lanravex.Tracking {
    public class LanravexAnalytics : MonoBehaviour {
        [Tooltip("Analytics are disabled by default in the editor; they are always enabled on device")]
        public bool forceEnabledInEditor;

        protected bool isEnabled;

        /// <summary>
        /// Subclasses read the protected isEnabled; Awake sets it, off in the editor unless forced.
        /// </summary>
        private void Awake() {
            isEnabled = !Application.isEditor || forceEnabledInEditor;
        }
    }
}
