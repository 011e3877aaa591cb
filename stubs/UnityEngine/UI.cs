// Stand-in for the Unity engine: UI components (UnityEngine.UI), kept as plain state.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
        public Color color = new Color(0.196f, 0.196f, 0.196f, 1f);
        public int fontSize = 14;
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class RawImage : MonoBehaviour
    {
        public Texture texture;
        public Color color = Color.white;
    }

    public class Slider : MonoBehaviour
    {
        private float m_Value;
        private float m_MinValue;
        private float m_MaxValue = 1f;

        public float value
        {
            get { return m_Value; }
            // Setting value only clamps it; Unity's Slider also raises onValueChanged, which is
            // absent here.
            set { m_Value = Mathf.Clamp(value, m_MinValue, m_MaxValue); }
        }

        public float minValue
        {
            get { return m_MinValue; }
            set { m_MinValue = value; this.value = m_Value; }
        }

        public float maxValue
        {
            get { return m_MaxValue; }
            set { m_MaxValue = value; this.value = m_Value; }
        }
    }

    public class Dropdown : MonoBehaviour
    {
        public int value;
    }

    /// <summary>
    /// isOn is a plain field here; Unity's Toggle raises onValueChanged when it changes.
    /// </summary>
    public class Toggle : MonoBehaviour
    {
        public bool isOn;
    }

    public class Button : MonoBehaviour
    {
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class InputField : MonoBehaviour
    {
        public string text = "";
    }
}
