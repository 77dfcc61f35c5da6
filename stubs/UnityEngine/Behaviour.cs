// Stands in for Unity's Behaviour: a component that can be switched on and off.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        internal bool enabledFlag = true;

        public bool enabled
        {
            get { return enabledFlag; }
            set
            {
                if (enabledFlag != value)
                {
                    enabledFlag = value;
                    if (this is MonoBehaviour behaviour && gameObject.activeInHierarchy)
                    {
                        if (value)
                        {
                            Host.Wake(behaviour);
                        }
                        else
                        {
                            Host.Disable(behaviour);
                        }
                    }
                }
            }
        }
    }
}
