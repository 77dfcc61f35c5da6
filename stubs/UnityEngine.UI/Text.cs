// Stands in for Unity's UI Text: a string to show.
namespace UnityEngine.UI
{
    public class Text : Graphic
    {
        public string text = "";
    }
}
