// Stand-in for UnityEngine.UI.Text (Unity's UI package): holds the text that is set.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; }
    }
}
