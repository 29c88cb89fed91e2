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
    // Loading a scene replaces the one before.
    public static FejdStartup Load()
    {
        Scene.roots.Clear();
        Add("Terrain", Add("Static")).AddComponent<Heightmap>().m_material = new Material { name = "stock terrain" };
        GameObject root = Add("StartGui");
        GameObject menu = Add("Menu", root);
        GameObject merch = Add("StartGui_MerchButton", menu);
        Add("merchstore", merch).AddComponent<Image>();
        merch.AddComponent<Button>();
        Add("URL", merch);
        Add("Canvas Changelog", menu);
        Add("modded_text", menu);
        GameObject logo = Add("Logo", menu);
        Add("LOGO", logo).AddComponent<Image>().sprite = new Sprite { name = "stock logo" };
        Add("Mistlands", logo);
        return root.AddComponent<FejdStartup>();
    }

    private static GameObject Add(string name, GameObject parent = null)
    {
        GameObject added = new GameObject { name = name };
        added.transform.parent = parent?.transform;
        return added;
    }
}
