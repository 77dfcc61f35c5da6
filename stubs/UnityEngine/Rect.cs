// Stands in for Unity's Rect: a position and a size.
namespace UnityEngine
{
    public struct Rect
    {
        public Vector2 position;
        public Vector2 size;

        public Rect(Vector2 position, Vector2 size)
        {
            this.position = position;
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
