/*
 * Fills its Text with the template for key, formatted with the Populate values, and reformats it
 * on each language change.
 */
using Lanravex.Assets.Texts.Core;
using UnityEngine;
using UnityEngine.UI;

namespace Lanravex.Assets.Texts.Components
{
    /// <summary>
    /// Shows its key's text with the last populated values, again after a language change.
    /// </summary>
    [RequireComponent(typeof(Text))]
    public class LocalizedTemplateText : MonoBehaviour
    {
        public string key;

        private object[] values;

        private void Awake()
        {
            LanguageCache.LanguageChanged += Refresh;
        }

        private void OnDestroy()
        {
            // Unsubscribing keeps the static event from calling Refresh on a destroyed component.
            LanguageCache.LanguageChanged -= Refresh;
        }

        public void Populate(params object[] values)
        {
            this.values = values;
            Refresh();
        }

        private void Refresh()
        {
            // Nothing shows until Populate runs. Populate() with no arguments gives an empty
            // array, not null.
            if (values != null)
            {
                GetComponent<Text>().text = string.Format(LanguageCache.GetText(key), values);
            }
        }
    }
}
