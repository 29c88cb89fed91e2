// Stand-in for the BepInEx loader's types; the host adds the plugin to an object.
namespace BepInEx;

public class BepInPlugin : System.Attribute
{
    public BepInPlugin(string GUID, string Name, string Version)
    {
    }
}

public class BaseUnityPlugin : UnityEngine.MonoBehaviour
{
}
