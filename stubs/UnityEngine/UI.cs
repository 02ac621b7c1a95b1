// Stand-in for the Unity engine's UI text (not the engine itself): it only holds its text.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}
