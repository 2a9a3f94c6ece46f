/*
 * Stand-in for Unity's UI package (not the package itself): the widgets whose values src/ reads
 * and writes.
 */
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = string.Empty;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Button : Behaviour
    {
    }

    public class Slider : Behaviour
    {
        public float value;
    }

    public class InputField : Behaviour
    {
        public string text = string.Empty;
    }
}
