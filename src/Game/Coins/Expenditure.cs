using UnityEngine;

namespace Game.Coins
{
    /// <summary>
    /// A cost in coins.
    /// </summary>
    [CreateAssetMenu]
    public class Expenditure : ScriptableObject
    {
        public int coins;
    }
}
