// Stands in for Unity's UnityEngine.Object: names, null-equality of destroyed objects, copies, destruction.
namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; } = "";

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !a, bNull = !b;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !(o is null) && !o.destroyed;
        }

        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            return Cloner.Clone(original, parent, false, default, default);
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent)
        {
            return Cloner.Clone(original, parent, true, position, rotation);
        }

        public static void DestroyImmediate(Object obj)
        {
            Host.DestroyNow(obj);
        }

        /// <summary>
        /// A child object is ignored silently here, where Unity logs a warning that only root
        /// objects can be kept.
        /// </summary>
        public static void DontDestroyOnLoad(GameObject target)
        {
            if (target.transform.parent == null)
            {
                target.kept = true;
            }
        }

        public static void Destroy(Object obj)
        {
            Host.doomed.Add(obj);
        }
    }
}
