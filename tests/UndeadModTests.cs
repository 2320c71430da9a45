/*
 * Checks behaviour that changes when another plug-in is registered under the UndeadMod GUID.
 * WithUndeadMod loads GrimoraMod.GrimoraPlugin through BepInEx's Chainloader for one action, then
 * removes the entry so the rest of the test runs without it. Gained reads the single sigil a card
 * received through temporary mods, and IsElectric checks it against that plug-in's
 * ElectricChairLevel meta categories. Together they show that random sigils come from the
 * Part1Modular pool normally and from the electric-chair categories while the plug-in is present.
 */
using System;
using System.Linq;
using BepInEx.Bootstrap;
using DiskCardGame;
using InscryptionAPI.Card;
using InscryptionAPI.Guid;
using Xunit;

namespace RevenantMod.Tests
{
    public class UndeadModTests : TableTest
    {
        /// <summary>
        /// GUID that GuidManager uses to resolve the plug-in's enum values and that prefixes its
        /// card names.
        /// </summary>
        private const string UndeadMod = "arackulele.inscryption.grimoramod";

        /// <summary>Runs the action with the undead mod's stand-in plug-in loaded after this plug-in.</summary>
        private static void WithUndeadMod(Action action)
        {
            Chainloader.LoadPlugin(typeof(GrimoraMod.GrimoraPlugin));
            // The finally block removes the entry even when the action's assertion throws, so the
            // plug-in never leaks past this call.
            try { action(); }
            finally { Chainloader.PluginInfos.Remove(UndeadMod); }
        }

        /// <summary>
        /// A sigil counts as electric if its metadata holds any of ElectricChairLevel1 to
        /// ElectricChairLevel3.
        /// </summary>
        private static bool IsElectric(Ability ability) => Enumerable.Range(1, 3).Any(level =>
            AbilitiesUtil.GetInfo(ability).metaCategories.Contains(GuidManager.GetEnumValue<AbilityMetaCategory>(UndeadMod, "ElectricChairLevel" + level)));

        /// <summary>The one sigil the card's temporary mods gave it.</summary>
        private static Ability Gained(PlayableCard card) => card.TemporaryMods.SelectMany(m => m.abilities).Single();

        [Fact]
        public void CorpsePartyGivesATokenForANonBrittleAllyKilledByAnOpposingCard()
        {
            Play("Nekros", Player(0));
            PlayableCard killer = Play("Revenant", Opponent(0));
            // Creates the ally in Player(1), then kills it by the opposing Revenant, either as a
            // sacrifice or with 10 damage.
            void KillAlly(CardInfo ally, bool wasSacrifice = false)
            {
                Run(Board.CreateCardInSlot(ally, Player(1)));
                Run(wasSacrifice ? Player(1).Card.Die(true, killer) : Player(1).Card.TakeDamage(10, killer));
            }

            CardInfo stone = Info("Opossum");
            stone.Mods.Add(new CardModificationInfo(Ability.MadeOfStone));
            KillAlly(stone, wasSacrifice: true);
            KillAlly(Info("Guts"));
            KillAlly(Info("Skeleton"));
            // The sacrificed stone Opossum, the Guts and the Skeleton give no token.
            Assert.Empty(Hand);

            KillAlly(stone);
            Assert.Equal("Opossum", Assert.Single(Hand).Info.name);
            WithUndeadMod(() => KillAlly(Info("Opossum")));
            // While the plug-in is loaded, the token is its zombie card rather than a copy of the
            // ally.
            Assert.Equal(UndeadMod + "_Zombie", Hand.Last().Info.name);
        }

        [Fact]
        public void SkullStormSwapsItselfForOneRandomSigilOnceAndLatchesOnDeath()
        {
            PlayableCard storm = Play("FulurOssa", Player(0));
            PlayableCard ally = Play("Opossum", Player(1), new CardModificationInfo(0, 10));
            Turns.DoTurnEnd(false);
            // Nothing is swapped at the opponent's turn end.
            Assert.Empty(storm.TemporaryMods);
            Turns.DoTurnEnd(true);
            Assert.Contains(LatchGrimoraRandomPrime.ability, storm.Status.hiddenAbilities);
            Ability gained = Gained(storm);
            Assert.Contains(AbilityMetaCategory.Part1Modular, AbilitiesUtil.GetInfo(gained).metaCategories);
            Turns.DoTurnEnd(true);
            // A second turn end leaves two abilities, so the swap happens only once.
            Assert.Equal(2, storm.AllAbilities().Count);

            Run(storm.Die(false));
            Assert.True(ally.HasAbility(LatchGrimoraRandomPrime.ability));

            WithUndeadMod(() =>
            {
                PlayableCard electric = Play("FulurOssa", Player(2));
                Turns.DoTurnEnd(true);
                Assert.True(IsElectric(Gained(electric)));
            });

            PlayableCard full = Play("FulurOssa", Player(3), new CardModificationInfo { abilities = AbilitiesUtil.GetLearnedAbilities(false, 0, 5, AbilityMetaCategory.Part1Modular) });
            Turns.DoTurnEnd(true);
            // The card already carries the learned Part1Modular sigils, so the swap falls back to
            // Sharp.
            Assert.Equal(Ability.Sharp, Assert.Single(full.TemporaryMods.Last().abilities));
        }

        [Fact]
        public void TheGamesRandomSigilIsAnElectricChairOneWithTheUndeadMod()
        {
            Ability plain = Gained(Play("PrometheusFlame", Player(0)));
            // The placeholder RandomAbility resolves into a concrete modular sigil when the card
            // is played.
            Assert.NotEqual(Ability.RandomAbility, plain);
            Assert.Contains(AbilityMetaCategory.Part1Modular, AbilitiesUtil.GetInfo(plain).metaCategories);

            WithUndeadMod(() =>
            {
                foreach (CardSlot slot in new[] { Player(2), Opponent(0), Opponent(2) })
                    Assert.True(IsElectric(Gained(Play("PrometheusFlame", slot))));
            });
        }
    }
}
