// Stand-in for the BepInEx loader: the host adds the plugin to an object, which runs its Awake.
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
