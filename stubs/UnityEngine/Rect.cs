// Stands in for Unity's Rect: only its size.
namespace UnityEngine
{
    public struct Rect
    {
        public readonly Vector2 size;

        internal Rect(Vector2 size)
        {
            this.size = size;
        }

        public float width
        {
            get { return size.x; }
        }

        public float height
        {
            get { return size.y; }
        }
    }
}
