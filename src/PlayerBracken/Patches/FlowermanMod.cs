/*
 * After each FlowermanAI runs Start, the postfix hides the stock mesh and rig renderers and
 * parents a copy of Plugin's bundle prefab under the model. It then points the enemy's animator
 * and right-hand grip at the copy's rig, and shows or hides its name label per config. Nothing
 * happens if no prefab loaded or the stock renderer is missing or already disabled.
 */
using HarmonyLib;
using System.Linq;
using UnityEngine;
using GameNetcodeStuff;
using TMPro;

namespace PlayerBracken.Patches
{
    [HarmonyPatch(typeof(FlowermanAI), "Start")]
    class FlowermanPatch
    {
        static void Postfix(FlowermanAI __instance)
        {
            if (Plugin.Visuals == null) return;
            Transform flowerModel = __instance.transform.Find("FlowermanModel");
            SkinnedMeshRenderer origRenderer = flowerModel?.Find("LOD1")?.GetComponent<SkinnedMeshRenderer>();
            Transform origAnim = flowerModel?.Find("AnimContainer")?.Find("metarig");

            if (origRenderer == null || !origRenderer.enabled) return;
            // Disabling it here makes the enabled check above stop a repeated call from adding a
            // second copy.
            origRenderer.enabled = false;
            foreach (var r in origAnim.gameObject.GetComponentsInChildren<Renderer>()) r.enabled = false;

            var clone = GameObject.Instantiate(Plugin.Visuals, flowerModel);
            clone.transform.localPosition = Vector3.zero;
            clone.transform.localRotation = Quaternion.Euler(90, 0, 0);
            clone.transform.localScale = new Vector3(5.85875f, 5.85875f, 5.85875f);

            var metarig = clone.transform.Find("metarig");
            // Code using creatureAnimator now drives the copy's Animator, not the hidden original
            // rig.
            __instance.creatureAnimator = metarig.GetComponent<Animator>();
            // Each name must match the prefab's bone hierarchy, since Find on a missing child
            // returns null and the next Find then throws.
            __instance.rightHandGrip = metarig.Find("spine")
                .Find("spine.001")
                .Find("spine.002")
                .Find("spine.003")
                .Find("shoulder.R")
                .Find("arm.R_upper")
                .Find("arm.R_lower")
                .Find("hand.R")
                .Find("HandGripPosition");

            TextMeshProUGUI textComponent = clone.transform.Find("PlayerUsernameCanvas").Find("Text (TMP)").GetComponent<TextMeshProUGUI>();

            if (Plugin.showPlayerNameText.Value)
            {
                var names = StartOfRound.Instance.allPlayerScripts.Select(x => x.playerUsername).ToArray();
                var random = new System.Random();
                // Sorting by a fresh random key per name shuffles the array, so the first name
                // passing the filter is a random pick.
                names = names.OrderBy(x => random.Next()).ToArray();
                foreach (var n in names)
                {
                    // Names containing "player" in any letter case are skipped; if all are, the
                    // label keeps the prefab's own active state and text.
                    if (!n.ToLower().Contains("player"))
                    {
                        textComponent.gameObject.SetActive(true);
                        textComponent.text = n;
                        break;
                    }
                }
            }
            else
            {
                textComponent.gameObject.SetActive(false);
            }
        }
    }
}
