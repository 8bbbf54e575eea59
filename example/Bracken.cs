// Does the host's part; run from the repository's root.
#:project ../src/PlayerBracken
#:property PublishAot=false
using UnityEngine;

// Adds the plugin so its Awake runs, makes one player per command-line argument, copies the
// flowerman prefab from the text bundle, calls Start on its AI and prints what that left on the
// copy.
new GameObject("BepInEx").AddComponent(typeof(PlayerBracken.Plugin));
StartOfRound.Instance = new StartOfRound { allPlayerScripts = args.Select(n => new GameNetcodeStuff.PlayerControllerB { playerUsername = n }).ToArray() };

var bracken = GameObject.Instantiate(AssetBundle.LoadFromFile("stubs/flowerman.bundle").LoadAsset<GameObject>("flowerman"), null);
var ai = bracken.GetComponent<FlowermanAI>();
ai.Start();

var renderers = bracken.GetComponentsInChildren<SkinnedMeshRenderer>();
// Takes the first label found; an inactive one prints as "none".
var name = bracken.GetComponentsInChildren<TMPro.TextMeshProUGUI>(true)[0];
Console.WriteLine($"Own model shown: {renderers[0].enabled}, player model layer: {renderers[^1].gameObject.layer}, hand grip: {ai.rightHandGrip.gameObject.name}, name above: {(name.gameObject.activeSelf ? name.text : "none")}");
