/*
 * Typed boolean flags over the API's modded save store, all keyed by RevenantMod.PluginGuid.
 * UnlockRitualDeck is kept in SaveData, while the three hint flags are kept in RunState, so each
 * hint is tracked for each run.
 */
using InscryptionAPI.Saves;

namespace RevenantMod
{
    public static class RevenantSaveManager 
    {
        /// <summary>
        /// Set to true when the Torsavex ritual completes.
        /// </summary>
        public static bool UnlockRitualDeck
        {
            get => GetSaveBool("UnlockRitualDeck");
            set => SetSaveBool("UnlockRitualDeck", value);
        }

        public static bool TriggeredCivilianHint
        {
            get => GetRunBool("TriggeredCivilianHint");
            set => SetRunBool("TriggeredCivilianHint", value);
        }

        public static bool TriggeredVillageHint
        {
            get => GetRunBool("TriggeredVillageHint");
            set => SetRunBool("TriggeredVillageHint", value);
        }

        public static bool TriggeredTakerHint
        {
            get => GetRunBool("TriggeredTakerHint");
            set => SetRunBool("TriggeredTakerHint", value);
        }

        // Run State
        private static bool GetRunBool(string id) => ModdedSaveManager.RunState.GetValueAsBoolean(RevenantMod.PluginGuid, id);
        /// <summary>
        /// Takes object so any value can be stored, but the getters read every key back as a
        /// boolean.
        /// </summary>
        private static void SetRunBool(string id, object value) => ModdedSaveManager.RunState.SetValue(RevenantMod.PluginGuid, id, value);

        // Save Data
        private static bool GetSaveBool(string id) => ModdedSaveManager.SaveData.GetValueAsBoolean(RevenantMod.PluginGuid, id);
        private static void SetSaveBool(string id, object value) => ModdedSaveManager.SaveData.SetValue(RevenantMod.PluginGuid, id, value);

    }

}
