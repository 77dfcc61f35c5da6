/*
 * Four states a level can have, from COMPLETED to LOCKED.
 */
namespace Lanravex.Levels.Core
{

    public enum LevelState
    {
        COMPLETED, UNLOCKED, UNLOCKABLE, LOCKED
    }

}
