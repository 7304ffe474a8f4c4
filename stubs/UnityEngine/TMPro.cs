// Stand-in for the Unity engine: TextMeshPro's TMP_Text.
using UnityEngine;

namespace TMPro {
    public class TMP_Text : Behaviour {
        public string text { get; set; }
        public float alpha { get; set; } = 1;
        public float lineHeight = 1;

        public float renderedHeight => string.IsNullOrEmpty(text) ? 0 : (text.Split('\n').Length) * lineHeight;
    }
}
