/*
 * Settings menu: sound and music toggles, language selection, website and privacy policy links,
 * and purchase restore. The enabled indicators are refreshed when the menu opens and after each
 * toggle.
 */
using Lanravex.Audio;
using Lanravex.Externals;
using Lanravex.IAP;
using Lanravex.UI.Core;
using Lanravex.UI.State;
using Game.UI.LanguageSelect;
using Game.UI.Main;
using UnityEngine;

namespace Game.UI.Settings
{
    public class SettingsMenu : Menu
    {
        public Fx fx;
        public Music music;
        public ColorEnabledIndicator[] enabledIndicators;
        public External external;
        public Purchases purchases;

        public override void TransitionInStarting ()
        {
            RefreshEnabledIndicators();
        }

        private void RefreshEnabledIndicators ()
        {
            foreach (ColorEnabledIndicator indicator in enabledIndicators)
            {
                indicator.Refresh();
            }
        }

        public void ToggleFxClicked ()
        {
            fx.ToggleEnabled();
            // Every indicator is refreshed, not just the one toggled, so all of them match the
            // current settings.
            RefreshEnabledIndicators();
        }

        public void ToggleMusicClicked ()
        {
            music.ToggleEnabled();
            RefreshEnabledIndicators();
        }

        public void LanguageClicked()
        {
            menus.Transition<LanguageMenu>();
        }

        public void WebsiteClicked ()
        {
            external.OpenWebsite();
        }

        public void PrivacyPolicyClicked ()
        {
            external.OpenPrivacyPolicy();
        }

        public void RestorePurchasesClicked()
        {
            purchases.RestorePurchases();
        }

        public void ReturnClicked ()
        {
            // Forces pending PlayerPrefs to disk when leaving, so changed settings are kept even
            // if the app is later ended without a normal quit.
            PlayerPrefs.Save();
            menus.Transition<MainMenu>();
        }
    }
}
