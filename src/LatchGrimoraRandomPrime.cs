/*
 * A latch whose latched ability is itself. At the end of its owner's turn, AddMod hides this
 * ability on the card and adds a temporary mod that carries one randomly chosen ability.
 * ChooseAbility takes that ability from GrimoraModHelpers when GrimoraModIsActive() is true.
 * Otherwise it picks from the learned modular abilities of the current part that the card lacks.
 */
using DiskCardGame;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace RevenantMod
{
    public class LatchGrimoraRandomPrime : Latch
    {
        public static Ability ability;

        public override Ability Ability => ability;
        public override Ability LatchAbility => ability;

        /// <summary>
        /// This fires only at the end of its owner's turn. It stops firing once AddMod hides the
        /// ability.
        /// </summary>
        public override bool RespondsToTurnEnd(bool playerTurnEnd) => Card.OpponentCard != playerTurnEnd && !Card.Status.hiddenAbilities.Contains(Ability);
        public override IEnumerator OnTurnEnd(bool playerTurnEnd)
        {
            yield return PreSuccessfulTriggerSequence();
            Card.Anim.PlayTransformAnimation();
            AddMod();
            yield return new WaitForSeconds(0.5f);
            yield return LearnAbility(0.5f);
        }

        private void AddMod()
        {
            Card.Status.hiddenAbilities.Add(Ability);
            var newMod = new CardModificationInfo(ChooseAbility());
            // The mod that granted this ability is searched for in the temporary mods first, then
            // in the card info's mods. Its totem and merge flags are copied onto the new mod.
            var sourceMod = Card.TemporaryMods.Find(x => x.HasAbility(Ability)) ??
                Card.Info.Mods.Find(x => x.HasAbility(Ability));

            if(sourceMod != null)
            {
                newMod.fromTotem = sourceMod.fromTotem;
                newMod.fromCardMerge = sourceMod.fromCardMerge;
            }

            Card.AddTemporaryMod(newMod);
        }

        private Ability ChooseAbility()
        {
            var tries = 0;
            // Part 1 saves use the Part 1 modular pool, and any other save uses the Part 3 pool.
            List<Ability> list = GetAbilityList(SaveManager.SaveFile.IsPart1 ? AbilityMetaCategory.Part1Modular : AbilityMetaCategory.Part3Modular);
            var result = Ability.RandomAbility;
            // The list already excludes RandomAbility, so retries only matter for the helper's
            // result or an empty list. After more than 100 tries, Sharp is used.
            while (result == Ability.RandomAbility)
            {
                result = GrimoraModHelpers.GrimoraModIsActive() ? GrimoraModHelpers.GetRandomElectricAbility() : list.Count == 0 ? Ability.RandomAbility : list[Random.Range(0, list.Count)];
                tries++;
                if (tries > 100)
                {
                    return Ability.Sharp;
                }
            }
            RevenantMod.Log.LogInfo($"[LatchGrimoraRandomPrime] Random ability chosen [{result}]");
            return result;
        }

        private List<Ability> GetAbilityList(AbilityMetaCategory metaCategory)
        {
            var list = AbilitiesUtil.GetLearnedAbilities(false, 0, 5, metaCategory);
            // Abilities the card already has are dropped, so a pick from this list never
            // duplicates one the card holds.
            list.RemoveAll((Ability x) => x == Ability.RandomAbility || Card.HasAbility(x));
            return list;
        }
    }
}
