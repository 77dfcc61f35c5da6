/*
 * Shown when the player runs out of moves. Undo and an extra move both return to the game menu.
 * Restart is passed to LevelManager.
 */
using Lanravex.UI.Core;
using Game.Levels;
using Game.Tracking;
using Game.Undos;
using Game.UI.Common;
using Game.UI.Game;

namespace Game.UI.OutOfMoves
{
    public class OutOfMovesMenu : Menu
    {
        public LevelManager levelManager;
        public UndoManager undoManager;
        public GameAnalytics analytics;

        public void UndoTriggered()
        {
            undoManager.Undo();
            menus.Transition<GameMenu>();
        }

        public void RestartClicked ()
        {
            levelManager.Restart();
        }

        public void ExtraMoveTriggered ()
        {
            GameMenu gameMenu = menus.Get<GameMenu>();
            // Adds one move to the game menu's counter before returning to it, then logs the
            // coin-bought move for the current level.
            gameMenu.IncrementMovesLeft();
            menus.Transition(gameMenu);
            analytics.CoinMove(levelManager.currentLevelId);
        }
    }
}
