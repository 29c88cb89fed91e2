// Plays the host: starts the plugin, loads the menu, runs its first frame and clicks merch.
using UnityEngine;
using UnityEngine.UI;

// The plugin starts before the menu loads; Load then clears the scene roots, so this object is not
// among the roots listed below.
new GameObject().AddComponent<SceneChanger.SceneChanger>();
FejdStartup menu = StartScene.Load();
// Nothing calls Start on its own here, so this call stands in for the first frame.
menu.Start();
foreach (GameObject root in menu.gameObject.scene.GetRootGameObjects())
    Console.WriteLine($"{root.name}: shown {root.activeSelf}, terrain {root.GetComponentInChildren<Heightmap>()?.m_material.name}");
foreach (string item in new[] { "Logo/Mistlands", "Canvas Changelog", "StartGui_MerchButton/URL", "modded_text" })
    Console.WriteLine($"{item}: shown {Find(item).gameObject.activeSelf}");
Image merch = Find("StartGui_MerchButton/merchstore").GetComponent<Image>();
Console.WriteLine($"Logo {Find("Logo/LOGO").GetComponent<Image>().sprite.name}, skybox {RenderSettings.skybox.name}, merch "
    + $"{merch.sprite.name} {merch.rectTransform.sizeDelta}\nMarkers: main {menu.m_cameraMarkerMain.name}, credits "
    + $"{menu.m_cameraMarkerCredits.name}, start {menu.m_cameraMarkerStart.name}");
menu.OnMerchStoreButton();

Transform Find(string path) => menu.transform.Find("Menu/" + path);
