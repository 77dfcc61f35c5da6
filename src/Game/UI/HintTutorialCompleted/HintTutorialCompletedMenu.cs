/*
 * Menu whose OK button returns to the game menu.
 */
using Lanravex.UI.Core;
using Game.UI.Game;

namespace Game.UI.HintTutorialCompleted
{
    public class HintTutorialCompletedMenu : Menu
    {
        public void OkClicked ()
        {
            menus.Transition<GameMenu>();
        }
    }
}
