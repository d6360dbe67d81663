// Stand-in for Unity's UI and scene-management namespaces: the two UI components the scripts read,
// and the namespace they name in a using.
namespace UnityEngine.UI
{
    public class Slider : Component
    {
        public float value;
    }

    public class Text : Component
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager { }
}
