using UnityEngine;

namespace Lanravex.UI.Scroll
{
    /// <summary>
    /// Makes the item at an index as a child of parent.
    /// </summary>
    public abstract class ItemInstantiator : MonoBehaviour
    {
        public GameObject parent;

        public abstract GameObject Instantiate(int index);
    }
}
