// Stand-in for the game: its main menu, with only what the plugin looks up.
using UnityEngine;
using UnityEngine.UI;

public class Heightmap : MonoBehaviour
{
    public Material m_material;
}

public class FejdStartup : MonoBehaviour
{
    public Transform m_cameraMarkerMain;
    public Transform m_cameraMarkerCredits;
    public Transform m_cameraMarkerStart;

    public void Awake()
    {
    }

    public void Start()
    {
    }

    public void OnMerchStoreButton() => Application.OpenURL("https://store.example/merch");
}

public static class StartScene
{
    // Loading a scene replaces the one before; the menu comes last, and its Awake runs then.
    public static FejdStartup Load()
    {
        Scene.roots.Clear();
        Add(Add(null, "Static"), "Terrain").AddComponent<Heightmap>().m_material = new Material { name = "stock terrain" };
        GameObject root = Add(null, "StartGui");
        GameObject menu = Add(root, "Menu");
        GameObject merch = Add(menu, "StartGui_MerchButton");
        Add(merch, "merchstore").AddComponent<Image>();
        merch.AddComponent<Button>();
        Add(merch, "URL");
        Add(menu, "Canvas Changelog");
        Add(menu, "modded_text");
        Add(Add(menu, "Logo"), "LOGO").AddComponent<Image>().sprite = new Sprite { name = "stock logo" };
        Add(menu.transform.Find("Logo").gameObject, "Mistlands");
        return root.AddComponent<FejdStartup>();
    }

    private static GameObject Add(GameObject parent, string name)
    {
        GameObject added = new GameObject { name = name };
        added.transform.parent = parent?.transform;
        return added;
    }
}
