// Stand-in for Unity's events and UI (UnityEngine.Events, UnityEngine.UI) and for TextMesh Pro (TMPro).
// Values such as interactable, value and text are properties, as in Unity.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        internal List<Delegate> calls = new List<Delegate>();

        public void RemoveAllListeners() => calls.Clear();

        /// <summary>A copy whose calls on the copied objects call their copies instead.</summary>
        internal UnityEventBase CopyFor(Dictionary<Object, Object> copies)
        {
            UnityEventBase copy = (UnityEventBase)Activator.CreateInstance(GetType());
            foreach (Delegate call in calls)
            {
                copy.calls.Add(call.Target is Object target && copies.TryGetValue(target, out Object targetCopy)
                    ? Delegate.CreateDelegate(call.GetType(), targetCopy, call.Method) : call);
            }
            return copy;
        }
    }

    /// <summary>Invoke calls the listeners as they were when it began, even if one removes them all.</summary>
    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => calls.Add(call);

        public void Invoke()
        {
            foreach (UnityAction call in calls.ToArray())
            {
                call();
            }
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => calls.Add(call);

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in calls.ToArray())
            {
                call(arg0);
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Selectable : MonoBehaviour
    {
        public bool interactable { get; set; } = true;
    }

    public class Button : Selectable
    {
        public UnityEvent onClick { get; set; } = new UnityEvent();

        /// <summary>A player's click: nothing happens unless the button is active and interactable.</summary>
        public void Click()
        {
            if (interactable && gameObject.activeInHierarchy)
            {
                onClick.Invoke();
            }
        }
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite { get; set; }
    }

    public class Scrollbar : Selectable
    {
        float scrollValue;

        public float value
        {
            get => scrollValue;
            set => scrollValue = Mathf.Clamp(value, 0f, 1f);
        }
    }

    public class Slider : Selectable
    {
        float sliderValue;

        public float minValue { get; set; }

        public float maxValue { get; set; } = 1f;

        public UnityEvent<float> onValueChanged { get; set; } = new UnityEvent<float>();

        /// <summary>Kept within minValue..maxValue; a change raises onValueChanged.</summary>
        public float value
        {
            get => sliderValue;
            set
            {
                float newValue = Mathf.Clamp(value, minValue, maxValue);
                if (sliderValue == newValue)
                {
                    return;
                }
                sliderValue = newValue;
                onValueChanged.Invoke(newValue);
            }
        }
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : MonoBehaviour
    {
        public string text { get; set; } = "";
    }

    public class TMP_InputField : UnityEngine.UI.Selectable
    {
        string inputText = "";

        public UnityEvent<string> onValueChanged { get; set; } = new UnityEvent<string>();

        /// <summary>Setting a new text raises onValueChanged.</summary>
        public string text
        {
            get => inputText;
            set
            {
                if (inputText == value)
                {
                    return;
                }
                inputText = value;
                onValueChanged.Invoke(value);
            }
        }

        /// <summary>Takes the keyboard focus; there is nothing to draw here.</summary>
        public void Select()
        {
        }
    }

    public abstract class TMP_InputValidator : ScriptableObject
    {
        public abstract char Validate(ref string text, ref int pos, char ch);
    }
}
