// Stand-in for TextMeshPro, Unity's text add-on: a text component that holds its string.
namespace TMPro
{
    public class TMP_Text : UnityEngine.Behaviour
    {
        public string text = "";
    }

    public class TextMeshProUGUI : TMP_Text { }
}
