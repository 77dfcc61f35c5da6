/*
 * Shown when the player dies: it either undoes the last move and returns to the game screen, or
 * restarts the level.
 */
using Game.Audio;
using Game.Levels;
using Game.Persistence;
using Game.Undos;
using UnityEngine;
using UnityEngine.UI;
using Game.Tracking;
using Lanravex.UI.Core;
using Game.UI.Game;

namespace Game.UI.Death
{
    public class DeathMenu : Menu
    {
        public LevelManager levelManager;
        public UndoManager undoManager;

        public void UndoTriggered()
        {
            // The undo happens before the transition, so the game screen opens on the restored
            // board.
            undoManager.Undo();
            menus.Transition<GameMenu>();
        }

        public void RestartClicked()
        {
            levelManager.Restart();
        }
    }
}
