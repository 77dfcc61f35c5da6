/*
 * Deserializes a pack's level array from the JSON text resource "Levels/Pack" plus its number,
 * loading it again on every call.
 */
using System;
using UnityEngine;

namespace Game.Levels
{
    [Serializable]
    public class LevelPack
    {
        public LevelBlueprint[] levels;

        public static LevelPack Load(int packNo)
        {
            return JsonUtility.FromJson<LevelPack>(Resources.Load<TextAsset>("Levels/Pack" + packNo).text);
        }
    }
}
