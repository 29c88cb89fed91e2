// Stand-in for the Unity engine, with only the members that are called.
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;

    public static GameObject Instantiate(GameObject original, Transform parent)
    {
        GameObject copy = new GameObject { name = original.name + "(Clone)" };
        copy.transform.parent = parent;
        // Skip(1) leaves out the original's transform, so the copy keeps its own new RectTransform
        // with zero localScale and sizeDelta, unlike Unity, which copies them; other components
        // are shallow copies.
        foreach (Component component in original.components.Skip(1))
            copy.Add((Component)component.MemberwiseClone());
        foreach (Transform child in original.transform.children)
            Instantiate(child.gameObject, copy.transform).name = child.name;
        return copy;
    }
}

public class GameObject : Object
{
    // The first is the transform, a RectTransform here as on UI objects.
    internal readonly List<Component> components = new();

    public GameObject()
    {
        Add(new RectTransform());
        Scene.roots.Add(transform);
    }

    public bool activeSelf = true;
    public Transform transform => (Transform)components[0];
    public Scene scene => default;

    public void SetActive(bool value) => activeSelf = value;

    // The engine runs Awake as soon as a component is added.
    internal Component Add(Component component)
    {
        component.gameObject = this;
        components.Add(component);
        // Awake runs here even on an inactive object, and Start never runs by itself, unlike
        // Unity, which waits for the object to be active and calls Start before its first frame.
        component.GetType().GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            ?.Invoke(component, null);
        return component;
    }

    public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();

    public T[] GetComponentsInChildren<T>(bool includeInactive) => activeSelf || includeInactive ? components.OfType<T>()
        .Concat(transform.children.SelectMany(child => child.gameObject.GetComponentsInChildren<T>(includeInactive)))
        .ToArray() : [];
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public new string name => gameObject.name;

    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component
{
    internal readonly List<Transform> children = new();
    public Vector3 localScale;

    public Transform parent
    {
        get;
        set
        {
            // A transform without a parent is one of the scene's roots.
            (field?.children ?? Scene.roots).Remove(this);
            (value?.children ?? Scene.roots).Add(this);
            field = value;
        }
    }

    public Transform Find(string path) => path.Split('/')
        .Aggregate(this, (found, part) => found?.children.Find(child => child.name == part));
}

public class RectTransform : Transform
{
    public Vector2 sizeDelta;
}

public class MonoBehaviour : Component
{
}

public record struct Vector2(float x, float y);

public record struct Vector3(float x, float y, float z);

public class Sprite : Object
{
}

public class Material : Object
{
}

public static class RenderSettings
{
    public static Material skybox;
}

public static class Application
{
    /// <summary>
    /// Prints the URL instead of opening it, unlike Unity.
    /// </summary>
    public static void OpenURL(string url) => Console.WriteLine("Opened " + url);
}

public struct Scene
{
    internal static readonly List<Transform> roots = new();

    public GameObject[] GetRootGameObjects() => roots.Select(root => root.gameObject).ToArray();
}

// A bundle is text, a line an asset: "<type> <path>"; a prefab's objects follow it, parents first.
public class AssetBundle : Object
{
    private string[] assets;

    public static AssetBundle LoadFromStream(Stream stream) =>
        new AssetBundle { assets = new StreamReader(stream).ReadToEnd().Split('\n') };

    public static AssetBundle LoadFromFile(string path) => LoadFromStream(File.OpenRead(path));

    public T LoadAsset<T>(string name) where T : Object, new()
    {
        if (!assets.Contains(typeof(T).Name + " " + name))
            return null;
        T loaded = new T { name = name };
        if (loaded is GameObject prefab)
        {
            // A prefab is not part of the scene.
            Scene.roots.Remove(prefab.transform);
            foreach (string[] path in assets.Select(line => line.Split(' ', '/')).Where(path => path.Length > 2 && path[1] == name))
            {
                GameObject child = new GameObject { name = path[^1] };
                child.transform.parent = path[2..^1].Aggregate(prefab.transform, (parent, part) => parent.Find(part));
                if (path[0] != nameof(GameObject))
                    child.Add((Component)Activator.CreateInstance(Type.GetType(path[0])));
            }
        }
        return loaded;
    }
}
