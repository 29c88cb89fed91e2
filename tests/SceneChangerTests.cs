/*
 * Checks the plugin against the menu stub: the static constructor starts the plugin once, and
 * because xUnit makes a new instance for each test, each test loads a fresh menu. The tests check
 * which methods are patched, the scene after Awake, what the merch button writes to the console,
 * and the notice before and after Start.
 */
using HarmonyLib;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SceneChangerTests
{
    // As with the loader, the plugin starts once for all tests.
    static SceneChangerTests() => new GameObject().AddComponent<SceneChanger.SceneChanger>();

    /// <summary>
    /// Load clears the roots after the static constructor has run, so the plugin's object is gone
    /// and the roots begin with Static, then StartGui.
    /// </summary>
    private readonly FejdStartup menu = StartScene.Load();

    private GameObject Find(string path) => menu.transform.Find("Menu/" + path).gameObject;

    [Fact]
    public void PluginStartPatchesTheMenu() => Assert.Equal(new[] { "Awake", "OnMerchStoreButton", "Start" },
        Harmony.GetAllPatchedMethods().Select(method => method.Name).Order());

    [Fact]
    public void MenuAwakeShowsTheBundleScene()
    {
        GameObject[] roots = menu.gameObject.scene.GetRootGameObjects();
        Image merch = Find("StartGui_MerchButton/merchstore").GetComponent<Image>();
        // Only the patched menu Awake has run by now, so roots[2] is the object it added during
        // Load.
        Assert.Equal(("Static", false, "START_SCENE(Clone)", "stock terrain"),
            (roots[0].name, roots[0].activeSelf, roots[2].name, roots[2].GetComponentInChildren<Heightmap>().m_material.name));
        Assert.Equal(("MAINPOSITION", "CREDITSPOSITION", "STARTPOSITION", "LOGO", "SKYBOX", "PATREON", new Vector2(400f, 100f),
            new Vector3(1f, 1f, 1f)), (menu.m_cameraMarkerMain.name, menu.m_cameraMarkerCredits.name, menu.m_cameraMarkerStart.name,
            Find("Logo/LOGO").GetComponent<Image>().sprite.name, RenderSettings.skybox.name, merch.sprite.name,
            merch.rectTransform.sizeDelta, merch.rectTransform.localScale));
        Assert.DoesNotContain(new[] { "Logo/Mistlands", "Canvas Changelog", "StartGui_MerchButton/URL" }, path => Find(path).activeSelf);
    }

    [Fact]
    public void MerchButtonOpensOnlyTheDonateLink()
    {
        StringWriter opened = new StringWriter();
        Console.SetOut(opened);
        menu.OnMerchStoreButton();
        // The stub's OpenURL writes one line per call, so the trimmed output matches only if the
        // click opened this link and nothing else.
        Assert.Equal("Opened https://donate.example/scene-author", opened.ToString().Trim());
    }

    [Fact]
    public void MenuStartHidesTheModdedNotice()
    {
        // Load creates every object active, so this can only turn false through the patched Start.
        Assert.True(Find("modded_text").activeSelf);
        menu.Start();
        Assert.False(Find("modded_text").activeSelf);
    }
}
