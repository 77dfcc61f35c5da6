/*
 * Two choices of how destruction is done: SAFE or IMMEDIATE.
 */
namespace Lanravex.Data.Events
{
    public enum DestroyStrategy
    {
        SAFE, IMMEDIATE
    }
}
