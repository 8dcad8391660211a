// Stand-in for TextMesh Pro (the text asset): a text component holding its string, written from the game's calls.
namespace TMPro
{
    public class TextMeshPro : UnityEngine.MonoBehaviour
    {
        public string text { get; set; } = string.Empty;

        public void SetText(string value) { text = value ?? string.Empty; }

        public void SetText(System.Text.StringBuilder value) { text = value == null ? string.Empty : value.ToString(); }
    }
}
