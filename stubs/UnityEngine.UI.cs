// Stand-in for Unity's UI components (UnityEngine.UI): Text, Image, Button, Slider keep their
// state and say what they show for the host's `look`.
namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
        public override string Describe() { return "text \"" + text + "\""; }
    }

    public class Image : Graphic
    {
        public float fillAmount = 1;
        public override string Describe() { return "color " + color + (fillAmount < 1 ? " fill " + fillAmount.ToString("F2") : ""); }
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        public override string Describe() { return "interactable " + interactable; }
    }

    public class Slider : Selectable
    {
        public float value;
        public override string Describe() { return "slider " + value.ToString("F2"); }
    }
}
