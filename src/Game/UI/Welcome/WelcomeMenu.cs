/*
 * Welcome screen: Play turns on the tutorial pointer and opens the game menu.
 */
using Lanravex.UI.Core;
using Game.Levels;
using Game.UI.Game;

namespace Game.UI.Welcome
{
    public class WelcomeMenu : Menu
    {
        public LevelManager levelManager;

        public void PlayClicked()
        {
            levelManager.ActivateTutorialPointer();
            menus.Transition<GameMenu>();
        }
    }
}
