// Stand-in for Unity's UI, with only the members that are called.
namespace UnityEngine.UI;

public class Image : Component
{
    public Sprite sprite;
    public RectTransform rectTransform => (RectTransform)transform;
}

public class Button : Component
{
}
