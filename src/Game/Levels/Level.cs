/*
 * Read-only pairing of a level's id with its blueprint, built anew at every level start.
 */
using Lanravex.Levels.Core;

namespace Game.Levels
{
    public class Level
    {
        public readonly LevelId id;
        public readonly LevelBlueprint blueprint;

        public Level(LevelId id, LevelBlueprint blueprint)
        {
            this.id = id;
            this.blueprint = blueprint;
        }
    }
}
