// Stand-in for the Unity engine, which hosts these scripts: only the members they call.
namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity, nothing here calls Awake or Start.
    /// </summary>
    public class MonoBehaviour
    {
    }

    public class SerializeFieldAttribute : System.Attribute
    {
    }

    public class GameObject
    {
        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value)
        {
            activeSelf = value;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text
    {
        public string text { get; set; }
    }
}
