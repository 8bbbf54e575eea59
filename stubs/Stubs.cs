// Plain stand-ins for Unity, BepInEx, TextMeshPro and the game: only what PlayerBracken and the example call.
using System.Reflection;
using UnityEngine;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Copies fields shallowly and runs no Awake, unlike Unity, which calls Awake on the copies
        /// and points references inside the copied hierarchy at the new objects.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            var copy = new GameObject(original.name) { layer = original.layer };
            foreach (var c in original.components) copy.Add((Component)c.MemberwiseClone());
            foreach (var child in original.transform.children) Instantiate(child.gameObject, copy.transform);
            parent?.children.Add(copy.transform);
            return copy;
        }
    }

    public class GameObject : Object
    {
        public int layer;
        public bool activeSelf = true;
        public Transform transform;
        internal List<Component> components = new();
        public GameObject(string name) => (this.name, transform) = (name, new Transform { gameObject = this });
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        /// <summary>
        /// In this stub includeInactive is ignored, so components on inactive objects are returned
        /// too, unlike Unity, which skips them unless it is true.
        /// </summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) =>
            components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();

        internal Component Add(Component component) { component.gameObject = this; components.Add(component); return component; }

        // Runs Awake at once, as Unity does.
        public Component AddComponent(Type type)
        {
            var component = Add((Component)Activator.CreateInstance(type));
            type.GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public bool enabled = true;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        internal List<Transform> children = new();
        public Vector3 localPosition, localScale;
        public Quaternion localRotation;
        /// <summary>
        /// Matches only a direct child's name, whereas Unity also takes slash-separated paths.
        /// </summary>
        public Transform Find(string name) => children.FirstOrDefault(c => c.gameObject.name == name);
    }

    public class MonoBehaviour : Component { }
    public class Renderer : Component { }
    public class SkinnedMeshRenderer : Renderer { }
    public class Animator : Component { }
    public record struct Vector3(float x, float y, float z) { public static Vector3 zero => default; }
    public record struct Quaternion(float x, float y, float z) { public static Quaternion Euler(float x, float y, float z) => new(x, y, z); }
    /// <summary>
    /// Only "Enemies" is known here, with a fixed 19; Unity reads the project's layer names.
    /// </summary>
    public static class LayerMask { public static int NameToLayer(string layerName) => layerName == "Enemies" ? 19 : -1; }

    // Text: the prefab's name, then lines "path/of/an/object[:Full.Type.Name]".
    public class AssetBundle : Object
    {
        private GameObject prefab;
        public static AssetBundle LoadFromFile(string path)
        {
            var lines = File.ReadAllLines(path);
            var root = new GameObject(lines[0]);
            foreach (var line in lines.Skip(1))
            {
                var parts = line.Split(':');
                var at = root.transform;
                foreach (var name in parts[0].Split('/', StringSplitOptions.RemoveEmptyEntries))
                    at = at.Find(name) ?? Instantiate(new GameObject(name), at).transform;
                if (parts.Length > 1) at.gameObject.AddComponent(Type.GetType(parts[1]));
            }
            return new AssetBundle { prefab = root };
        }
        public T LoadAsset<T>(string name) where T : Object => name == prefab.name ? prefab as T : null;
    }
}

namespace BepInEx
{
    public class BepInPlugin : Attribute { public string GUID; public BepInPlugin(string GUID, string Name, string Version) => this.GUID = GUID; }

    public record PluginInfo(string Location);
    public class ManualLogSource { public void LogInfo(object data) => Console.WriteLine(data); }

    public class BaseUnityPlugin : MonoBehaviour
    {
        protected ManualLogSource Logger = new();
        public PluginInfo Info => new(GetType().Assembly.Location);
        public Configuration.ConfigFile Config => new($"BepInEx/config/{GetType().GetCustomAttribute<BepInPlugin>().GUID}.cfg");
    }
}

namespace BepInEx.Configuration
{
    public class ConfigFile(string path)
    {
        public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue, string description)
        {
            var line = File.Exists(path) ? File.ReadLines(path).Select(l => l.Split(" = ")).FirstOrDefault(p => p[0] == key) : null;
            return new ConfigEntry<T> { Value = line == null ? defaultValue : (T)Convert.ChangeType(line[1], typeof(T)) };
        }
    }

    public class ConfigEntry<T> { public T Value; }
}

namespace GameNetcodeStuff
{
    public class PlayerControllerB { public string playerUsername; }
}

namespace TMPro
{
    public class TextMeshProUGUI : MonoBehaviour { public string text; }
}

public class FlowermanAI : MonoBehaviour
{
    public Animator creatureAnimator;
    public Transform rightHandGrip;
    public virtual void Start() { } // virtual: not inlined, so patchable
}

public class StartOfRound
{
    public static StartOfRound Instance;
    public GameNetcodeStuff.PlayerControllerB[] allPlayerScripts;
}
