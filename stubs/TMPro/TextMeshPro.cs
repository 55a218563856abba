// Stand-in for TextMesh Pro's TextMeshPro component: holds the text and its colours; nothing is drawn.
using UnityEngine;

namespace TMPro
{
    public class TextMeshPro : MonoBehaviour
    {
        public string text;
        public Color color = Color.white;
        public Color32 faceColor = Color.white;
    }
}
