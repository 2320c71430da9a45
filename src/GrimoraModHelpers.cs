using BepInEx.Bootstrap;
using DiskCardGame;
using InscryptionAPI.Guid;
using System.Collections.Generic;
using UnityEngine;

namespace RevenantMod
{
    /// <summary>
    /// Links to the undead campaign mod, the soft dependency named on RevenantMod.
    /// </summary>
    public static class GrimoraModHelpers
    {
        private const string GrimoraModGuid = "arackulele.inscryption.grimoramod";

        public static bool GrimoraModIsActive() => Chainloader.PluginInfos.ContainsKey(GrimoraModGuid);

        /// <summary>
        /// A random registered sigil that carries one of the undead mod's electric chair meta
        /// categories, looked up by GUID as RevenantMod tags its own sigils.
        /// </summary>
        public static Ability GetRandomElectricAbility()
        {
            List<Ability> list = new();
            for (int level = 1; level <= 3; level++)
                list.AddRange(AbilitiesUtil.GetLearnedAbilities(false, int.MinValue, int.MaxValue, GuidManager.GetEnumValue<AbilityMetaCategory>(GrimoraModGuid, "ElectricChairLevel" + level)));
            return list[Random.Range(0, list.Count)];
        }
    }
}
