/*
 * A project asset holding one integer, creatable from Unity's Create asset menu.
 */
using UnityEngine;

namespace Lanravex.Assets.Core
{
    [CreateAssetMenu]
    public class IntegerAsset : ScriptableObject
    {
        public int value;
    }
}
