// Stand-in for the Unity engine (not Unity's code): the UI text the level scene writes to.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
        public int fontSize;
    }
}
