/*
 * Parameterless void delegate, used here for completion callbacks.
 */
namespace Lanravex.Data.Events
{
    public delegate void Callback ();
}
