// Stands in for Unity's UnityAction: a listener without arguments.
namespace UnityEngine.Events
{
    public delegate void UnityAction();
}
