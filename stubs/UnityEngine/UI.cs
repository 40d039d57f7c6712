// Stand-in for the Unity engine: the UI components the scripts in src/ use, holding their values.
namespace UnityEngine.UI
{
    /// <summary>
    /// A label.
    /// </summary>
    public class Text : Behaviour
    {
        public string text { get; set; } = "";
    }

    /// <summary>
    /// An on/off switch.
    /// </summary>
    public class Toggle : Behaviour
    {
        public bool isOn { get; set; }
    }

    /// <summary>
    /// A bar from 0 to 1, as a default slider is.
    /// </summary>
    public class Slider : Behaviour
    {
        private float current;

        public float value
        {
            get { return current; }
            set { current = System.Math.Clamp(value, 0f, 1f); }
        }
    }

    /// <summary>
    /// A picture.
    /// </summary>
    public class Image : Behaviour
    {
        public Sprite sprite { get; set; }
    }
}
