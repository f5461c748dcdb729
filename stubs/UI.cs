// Stand-in for the game engine's UI (UnityEngine.UI): not the engine, only the members that the
// game's scripts and the example host call, written from those callers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public Sprite sprite;
    }

    // Its image is the Image on its object; its label is a Text on a child.
    public class Button : Component
    {
        public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();

        public Image image => GetComponent<Image>();

        public class ButtonClickedEvent
        {
            readonly List<Action> calls = new List<Action>();

            public void AddListener(Action call) => calls.Add(call);

            // The host's click.
            public void Invoke() => calls.ToList().ForEach(call => call());
        }
    }

    public class Slider : Component
    {
        float at;

        public float minValue, maxValue = 1;

        public float value
        {
            get => at;
            set => at = Mathf.Clamp(value, minValue, maxValue);
        }
    }
}
