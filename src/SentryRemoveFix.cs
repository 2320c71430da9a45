/*
 * Harmony prefix that replaces the AbilityBehaviour.Card getter. It returns the PlayableCard
 * component on the same object, or a new PlayableCard with a fresh CardInfo if that lookup throws.
 */
using DiskCardGame;
using HarmonyLib;
using UnityEngine;

namespace RevenantMod
{
    [HarmonyPatch]
    class SentryRemoveFix
    {
        [HarmonyPrefix, HarmonyPatch(typeof(AbilityBehaviour), "Card", MethodType.Getter)]
        private static bool DummyCardWorkAround(AbilityBehaviour __instance, ref PlayableCard __result)
        {
            try
            {
                __result = __instance.GetComponent<PlayableCard>();
            }
            catch
            {
                __result = new PlayableCard()
                {
                    Info = ScriptableObject.CreateInstance<CardInfo>()
                };
            }
            // Returning false skips the original getter.
            return false;
        }
    }
}
