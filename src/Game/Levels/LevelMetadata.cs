/*
 * Carries a level's solution string; each LevelBlueprint holds one in metadata.
 */
using System;

namespace Game.Levels
{
    [Serializable]
    public class LevelMetadata
    {
        public string solutionString;
    }
}
