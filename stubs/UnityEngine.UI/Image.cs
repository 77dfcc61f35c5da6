// Stands in for Unity's UI Image: a coloured area.
namespace UnityEngine.UI
{
    public class Image : Graphic
    {
    }
}
