/*
 * Harmony postfix on RandomAbility.ChooseAbility. When GrimoraModIsActive() is true, the chosen
 * ability is replaced with a random electric ability and logged. Otherwise the original result
 * stands.
 */
using DiskCardGame;
using HarmonyLib;

namespace RevenantMod
{
    [HarmonyPatch(typeof(RandomAbility))]
    [HarmonyPatch("ChooseAbility")]
    class RevRandomAbilityPatch
    {
        [HarmonyPostfix]
        public static void GetChairAbilityPatch(ref Ability __result)
        {
            if (GrimoraModHelpers.GrimoraModIsActive())
            {
                __result = GrimoraModHelpers.GetRandomElectricAbility();
                RevenantMod.Log.LogInfo($"[RevRandomAbilityPatch] Random ability chosen [{__result}]");
            }
        }
    }
}
