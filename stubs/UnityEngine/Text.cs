// Stand-in for Unity's UI Text: a label's text.
namespace UnityEngine.UI {
    public class Text : MonoBehaviour {
        public string text { get; set; }
    }
}
