/*
 * Keeps a list of dead cards for each side in the GraveyardManager. A Harmony postfix on
 * PlayableCard.Die lets the death finish, then clones the card's info. IModifyDeadCard triggers on
 * the card may replace that clone. The result goes onto the player or opponent list, and
 * IOnCardAddedToGraveyard is fired. Two prefixes on BoardManager3D create or reuse the manager
 * when the board initialises and clear it at board cleanup.
 */
using DiskCardGame;
using HarmonyLib;
using InscryptionAPI.Triggers;
using System.Collections;
using System.Collections.Generic;
using static GraveyardManager;

namespace RevenantMod
{
    /// <summary>
    /// Extension methods for the grave list
    /// </summary>
    public static class GraveyardExts 
    {
        /// <summary>
        /// Finds the first entry whose DeadCardInfo is == to info and removes it, passing back
        /// List.Remove's result.
        /// </summary>
        public static bool Remove(this List<DeadCardData> data, CardInfo info)
        {
            DeadCardData toRemove = data.Find(x => x.DeadCardInfo == info);
            return data.Remove(toRemove);
        }
    }

    [HarmonyPatch]
    static class DeadCardPilePatches
    {
        [HarmonyPatch(typeof(PlayableCard), "Die")]
        [HarmonyPostfix]
        private static IEnumerator TriggerAddDeadCardToPile(IEnumerator enumerator, PlayableCard __instance, bool wasSacrifice, CardInfo killer)
        {
            yield return enumerator;
            
            UnityEngine.Debug.Log("Graveyard start");
            
            CardInfo deadInfo = __instance.Info.Clone() as CardInfo;
            // A fresh Mods list keeps mods added by IModifyDeadCard triggers off the live card's
            // own list.
            deadInfo.Mods = new(__instance.Info.Mods);
            DeadCardData data = new(deadInfo, wasSacrifice);
                           
            foreach (IModifyDeadCard item in CustomTriggerFinder.FindTriggersOnCard<IModifyDeadCard>(__instance))
                if (item.RespondsToModifyDeadCard(deadInfo, wasSacrifice, __instance.OpponentCard, killer))
                    data.DeadCardInfo = item.OnModifyDeadCard(deadInfo, wasSacrifice, __instance.OpponentCard, killer);

            if (data.DeadCardInfo != null)
            {
                List<DeadCardData> list = __instance.OpponentCard ? Singleton<GraveyardManager>.Instance.opponentCards : Singleton<GraveyardManager>.Instance.playerCards;
                list.Add(data);
                yield return CustomTriggerFinder.Trigger<IOnCardAddedToGraveyard>(__instance.TriggerHandler, x => x.RespondsToAddDeadCardToPile(data.DeadCardInfo, wasSacrifice, __instance.OpponentCard, killer), 
                    x => x.OnAddDeadCardToPile(data.DeadCardInfo, wasSacrifice, __instance.OpponentCard, killer));
            }
        }

        [HarmonyPatch(typeof(BoardManager3D), "Initialize")]
        [HarmonyPrefix]
        private static void AddDeadCardPile(BoardManager3D __instance) => (Singleton<GraveyardManager>.Instance ?? __instance.gameObject.AddComponent<GraveyardManager>()).Initialise();

        [HarmonyPatch(typeof(BoardManager3D), "CleanUp")]
        [HarmonyPrefix]
        private static void ClearDeadCardPile() => Singleton<GraveyardManager>.Instance.CleanUp();
    }
}
