// Stand-in for the engine's UI components (namespace UnityEngine.UI): Image, Text and Slider keep
// what they would draw.
namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
        public Color color = new Color(1f, 1f, 1f, 1f);

        public void SetNativeSize()
        {
            if (sprite != null) ((RectTransform)transform).sizeDelta = new Vector2(sprite.width, sprite.height);
        }
    }

    public class Text : Component
    {
        public string text = "";
    }

    public class Slider : Component
    {
        public float value;
    }
}
