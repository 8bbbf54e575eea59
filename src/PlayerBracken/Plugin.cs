/*
 * Sets up the mod when BepInEx loads it: applies every Harmony patch in this assembly, loads the
 * prefab from a bundle beside the DLL into the static Visuals field, and binds the name-label
 * setting the Start patch reads.
 */
using System.IO;
using BepInEx;
using UnityEngine;
using HarmonyLib;
using System.Reflection;
using BepInEx.Configuration;

namespace PlayerBracken
{

    [BepInPlugin(MyPluginInfo.PLUGIN_GUID, MyPluginInfo.PLUGIN_NAME, MyPluginInfo.PLUGIN_VERSION)]
    public class Plugin : BaseUnityPlugin
    {
        public static GameObject Visuals;
        public static ConfigEntry<bool> showPlayerNameText;
        private void Awake()
        {
            // Plugin startup logic
            Logger.LogInfo($"Plugin {MyPluginInfo.PLUGIN_NAME} is loaded!");
            new Harmony(MyPluginInfo.PLUGIN_GUID).PatchAll(Assembly.GetExecutingAssembly());

            // The bundle file must sit in the same folder as the plugin DLL.
            string bundlePath = Path.Combine(Path.GetDirectoryName(Info.Location), "playerbracken.bundle");
            AssetBundle bundle = AssetBundle.LoadFromFile(bundlePath);

            Visuals = bundle.LoadAsset<GameObject>("assets/raecomission/animcontainer.prefab");
            showPlayerNameText = Config.Bind("PlayerBracken",
                                "ShowPlayerNameAboveBracken",
                                false,
                                "Enable/Disable whether the player name should appear above the fake Player. This will pick a random player in the server for the name.");
            // Passing true includes inactive children, so every renderer in the prefab, and thus
            // in its clones, is on the Enemies layer.
            foreach (Renderer renderer in Visuals.GetComponentsInChildren<Renderer>(true))
            {
                renderer.gameObject.layer = LayerMask.NameToLayer("Enemies");
            }
        }
    }
}
