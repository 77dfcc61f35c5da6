/*
 * Language picker menu. Every child LanguageButton is refreshed when the menu opens and again
 * after each selection, so the buttons follow the stored choice. Return goes back to settings.
 */
using Lanravex.Assets.Texts.Core;
using Lanravex.UI.Core;
using Lanravex.Utilities.Core;
using Game.UI.Settings;

namespace Game.UI.LanguageSelect
{
    public class LanguageMenu : Menu
    {
        public override void TransitionInStarting ()
        {
            RefreshLanguageButtons();
        }

        private void RefreshLanguageButtons ()
        {
            LanguageButton[] buttons = GetComponentsInChildren<LanguageButton>();
            foreach (LanguageButton button in buttons)
            {
                button.Refresh();
            }
        }

        public void LanguageSelected (LanguageButton button)
        {
            // The button's enum value is turned into a Language before it is stored as the
            // selection.
            Language language = Language.ForEnum(button.language);
            LanguageCache.ChangeSelectedLanguage(language);
            RefreshLanguageButtons();
        }

        public void ReturnClicked ()
        {
            menus.Transition<SettingsMenu>();
        }
    }
}
