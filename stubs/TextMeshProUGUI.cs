// Stand-in for TextMeshPro's UI text, so that the scripts of src/ run here; Engine.Render prints it.
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : Behaviour
    {
        public string text;
    }
}
