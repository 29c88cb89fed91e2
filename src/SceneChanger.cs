/*
 * Replaces the game's start-menu scenery and branding with content from an asset bundle embedded
 * in the plugin assembly. Awake loads the bundle into a static field before applying all Harmony
 * patches, since the patches read that field. The FejdStartup Awake postfix hides the native
 * "Static" root, swaps the logo, skybox and merch button image, points the three camera markers at
 * transforms on the bundle's scene prefab, and instantiates that scene beside the hidden root. A
 * prefix takes over the merch button click, and a Start postfix hides the modded-text label.
 */
using BepInEx;
using HarmonyLib;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace SceneChanger
{
    [BepInPlugin(GUID, GUID, VERSION)]
    public class SceneChanger : BaseUnityPlugin
    {
        private const string GUID = "kg.SceneChanger";
        private const string VERSION = "1.0.0";

        private static AssetBundle asset;

        private void Awake()
        {
            // The resource is matched by name suffix; Single throws if no resource name, or more
            // than one, ends with this string.
            asset = GetAssetBundle_Memory("start_scene");
            new Harmony(GUID).PatchAll();
        }

        [HarmonyPatch(typeof(FejdStartup), nameof(FejdStartup.Awake))]
        private static class FejdStartup_Awake_Patch
        {
            [System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "UnusedMember.Local")]
            [JetBrains.Annotations.UsedImplicitly]
            private static void Postfix(FejdStartup __instance)
            {
                // Disable native main menu
                GameObject mainmenu = __instance.gameObject.scene.GetRootGameObjects().First(x => x.name == "Static");
                // First throws if no scene root is named "Static". The root stays reachable after
                // being disabled, and the heightmap lookup below passes true so it still finds
                // inactive children.
                mainmenu.SetActive(false);

                // Replace logo
                Sprite logo = asset.LoadAsset<Sprite>("LOGO");
                // Only the logo is checked for null; a missing bundle asset or child path on the
                // later lines throws a NullReferenceException.
                if (logo != null)
                    __instance.transform.Find("Menu/Logo/LOGO").gameObject.GetComponent<Image>().sprite = logo;

                // Disable Title
                __instance.transform.Find("Menu/Logo/Mistlands").gameObject.SetActive(false);

                // Disable Changelog
                __instance.transform.Find("Menu/Canvas Changelog").gameObject.SetActive(false);

                // Replace main background with custom scene
                GameObject startscene = asset.LoadAsset<GameObject>("START_SCENE");

                Transform markercredits = startscene.transform.Find("CREDITSPOSITION");
                // Each marker is overridden only when the prefab has a child with that exact name;
                // otherwise the game's own marker stays.
                if (markercredits != null) __instance.m_cameraMarkerCredits = markercredits;

                Transform markermain = startscene.transform.Find("MAINPOSITION");
                if (markermain != null) __instance.m_cameraMarkerMain = markermain;

                Transform markerstart = startscene.transform.Find("STARTPOSITION");
                if (markerstart != null) __instance.m_cameraMarkerStart = markerstart;

                // Every heightmap in the custom scene, including inactive ones, takes the material
                // of the first Heightmap under the native menu root.
                foreach (Heightmap heightmap in startscene.GetComponentsInChildren<Heightmap>(true))
                {
                    heightmap.m_material = mainmenu.GetComponentInChildren<Heightmap>(true).m_material;
                }

                RenderSettings.skybox = asset.LoadAsset<Material>("SKYBOX");

                Button merch = __instance.transform.Find("Menu/StartGui_MerchButton").GetComponent<Button>();
                merch.transform.Find("merchstore").GetComponent<Image>().sprite = asset.LoadAsset<Sprite>("PATREON");
                // The image box is forced to 400×100 at unit scale, whatever size the sprite has.
                merch.transform.Find("merchstore").GetComponent<Image>().rectTransform.sizeDelta =
                    new Vector2(400f, 100f);
                merch.transform.Find("merchstore").GetComponent<Image>().rectTransform.localScale =
                    new Vector3(1f, 1f, 1f);
                merch.transform.Find("URL").gameObject.SetActive(false);

                // The copy goes under the native root's parent; a root object has no parent, so in
                // that case it lands at the scene's top level.
                Instantiate(startscene, mainmenu.transform.parent);
            }
        }

        [HarmonyPatch(typeof(FejdStartup), "OnMerchStoreButton")]
        private static class FejdStartup_OnMerchStoreButton_Patch
        {
            [JetBrains.Annotations.UsedImplicitly]
            private static bool Prefix(FejdStartup __instance)
            {
                Application.OpenURL("https://donate.example/scene-author");
                // Returning false makes Harmony skip the original button handler.
                return false;
            }
        }

        [HarmonyPatch(typeof(FejdStartup), nameof(FejdStartup.Start))]
        private static class FejdStartup_Start_Patch
        {
            private static void Postfix(FejdStartup __instance)
            {
                __instance.transform.Find("Menu/modded_text").gameObject.SetActive(false);
            }
        }

        private static AssetBundle GetAssetBundle_Memory(string filename)
        {
            Assembly execAssembly = Assembly.GetExecutingAssembly();
            string resourceName = execAssembly.GetManifestResourceNames().Single(str => str.EndsWith(filename));

            using Stream stream = execAssembly.GetManifestResourceStream(resourceName);
            return AssetBundle.LoadFromStream(stream);
        }

        private static AssetBundle GetAssetBundle_File(string name)
        {
            // The name is resolved against the folder holding the plugin's DLL, not the working
            // directory.
            string file = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), name);
            return AssetBundle.LoadFromFile(file);
        }
    }
}
