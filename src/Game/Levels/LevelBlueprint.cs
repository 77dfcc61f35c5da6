using System;

namespace Game.Levels
{
    /// <summary>
    /// rows[0] is the north row (highest z); character i of a row is x = i. '.' platform,
    /// '#' none, 'G' goal, N/E/S/W a character facing that way. A wall "x,z,D" stands on the D side
    /// of slot (x,z).
    /// </summary>
    [Serializable]
    public class LevelBlueprint
    {
        public int moves;
        public string[] rows;
        public string[] walls;
        public LevelMetadata metadata;
    }
}
