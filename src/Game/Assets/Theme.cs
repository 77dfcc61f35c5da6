/*
 * Editor-creatable asset holding one shared color, levelButtonColor.
 */
using UnityEngine;

namespace Game.Assets
{
    [CreateAssetMenu]
    public class Theme : ScriptableObject
    {
        public Color levelButtonColor;
    }
}
