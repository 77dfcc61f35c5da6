/*
 * Destroys its GameObject on Awake when the subclass's ShouldBeDisplayed returns false.
 */
using UnityEngine;

namespace Lanravex.Animation
{
    public abstract class DestroyConditionally : MonoBehaviour
    {
        protected abstract bool ShouldBeDisplayed();

        private void Awake()
        {
            if (!ShouldBeDisplayed())
            {
                Destroy(gameObject);
            }
        }
    }
}
