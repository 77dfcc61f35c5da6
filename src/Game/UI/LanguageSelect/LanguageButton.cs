using Lanravex.Assets.Texts.Core;
using UnityEngine;

namespace Game.UI.LanguageSelect
{
    /// <summary>
    /// A language choice; its marker shows while it is the selected language.
    /// </summary>
    public class LanguageButton : MonoBehaviour
    {
        public LanguageEnum language;
        public GameObject selectedMarker;

        public void Refresh()
        {
            selectedMarker.SetActive(LanguageCache.GetSelectedLanguage().languageEnum == language);
        }
    }
}
