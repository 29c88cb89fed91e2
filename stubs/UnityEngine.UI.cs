// Stand-in for Unity's UI: only the members that the plugin and the example call.
namespace UnityEngine.UI;

public class Image : Component
{
    public Sprite sprite;
    public RectTransform rectTransform => (RectTransform)transform;
}

public class Button : Component
{
}
