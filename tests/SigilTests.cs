/*
 * Checks the mod's sigils one card at a time. Cards are played into player or opponent slots, then
 * deaths, damage, upkeeps, turn ends and combat are run, and stats, resources, hand, deck and pile
 * are read. In turn-step calls true is the player's side and false the opponent's. The base table
 * gets an Opossum and a Revenant, which the Defiler test draws.
 */
using System.Linq;
using DiskCardGame;
using InscryptionAPI.Card;
using Xunit;

namespace RevenantMod.Tests
{
    public class SigilTests : TableTest
    {
        public SigilTests() : base("Opossum", "Revenant") { }

        [Fact]
        public void SoulgatePaysABoneForEnergyUntilItsOwnersTurnEnds()
        {
            var gate = Play("Soulgate", Player(0)).GetComponent<ActivatedBonesToEnergy>();
            // No bones yet, so the gate refuses and all three values stay 0.
            Assert.False(gate.TryActivate());
            Assert.Equal((0, 0, 0), (Resources.PlayerBones, Resources.PlayerEnergy, Resources.PlayerMaxEnergy));

            Run(Resources.AddBones(1, null));
            // One bone buys 1 energy and 1 max energy: (1, 0, 0) becomes (0, 1, 1).
            Assert.True(gate.TryActivate());
            Assert.Equal((0, 1, 1), (Resources.PlayerBones, Resources.PlayerEnergy, Resources.PlayerMaxEnergy));
            // The gained max survives the opponent's turn end and goes at the player's: 1 → 0.
            Turns.DoTurnEnd(false);
            Assert.Equal(1, Resources.PlayerMaxEnergy);
            Turns.DoTurnEnd(true);
            Assert.Equal(0, Resources.PlayerMaxEnergy);

            Run(Resources.AddMaxEnergy(3));
            Run(Resources.AddEnergy(3));
            Run(Resources.AddBones(2, null));
            // From 3/3 with 2 bones, two activations give 5/5. Spending 4 leaves 1 energy, and the
            // player's turn end removes the 2 gained max, 5 → 3.
            Assert.True(gate.TryActivate() && gate.TryActivate());
            Run(Resources.SpendEnergy(4));
            Turns.DoTurnEnd(true);
            Assert.Equal((1, 3), (Resources.PlayerEnergy, Resources.PlayerMaxEnergy));

            Run(Resources.AddMaxEnergy(6));
            Run(Resources.AddEnergy(6));
            Run(Resources.AddBones(1, null));
            // Max and energy stop at 6 (3 + 6 and 1 + 6), so the gate refuses and the bone is
            // kept.
            Assert.False(gate.TryActivate());
            Assert.Equal((1, 6, 6), (Resources.PlayerBones, Resources.PlayerEnergy, Resources.PlayerMaxEnergy));
        }

        [Fact]
        public void CalamityEffusionDamagesEveryOtherCardWhenItPerishes()
        {
            var inochi = Play("InochiDark", Player(1));
            var opossum = Play("Opossum", Player(0));
            var gate = Play("Soulgate", Opponent(3));
            // Inochi's death hits every other card on both sides: the Opossum dies and the
            // opposing Soulgate is left at 1.
            Run(inochi.Die(false, null));
            Assert.True(opossum.Dead);
            Assert.Equal(1, gate.Health);
        }

        [Fact]
        public void ComfortAuraBuffsAndHealsItsNeighbours()
        {
            var prince = Play("Ralsei", Player(1));
            var left = Play("Opossum", Player(0));
            var right = Play("Opossum", Player(2), new CardModificationInfo(0, 2));
            Play("Ralsei", Opponent(3)); // next to neither Opossum
            // Each neighbour gains 1 max health: one Opossum goes 1 → 2, and the modded one 1 + 2
            // + 1 = 4.
            Assert.Equal(2, left.MaxHealth);
            Assert.Equal(4, right.MaxHealth);

            Run(left.TakeDamage(1, null));
            Run(right.TakeDamage(1, null));
            // Healing comes at the player's turn end only: the left Opossum stays at 1 through the
            // opponent's, then returns to 2.
            Turns.DoTurnEnd(false);
            Assert.Equal(1, left.Health);
            Turns.DoTurnEnd(true);
            Assert.Equal(2, left.Health);
            // 3 is above the Opossum's printed 1 health
            Assert.Equal(3, right.Health);

            Run(prince.Die(false, null));
            // With Ralsei dead the buff goes: max health 2 → 1.
            Assert.Equal(1, left.MaxHealth);
        }

        [Fact]
        public void DeathKnockStrikesTheKillerFirstOnceEvenWhenFlying()
        {
            var mine = Play("Sans", Player(2));
            var theirs = Play("Sans", Opponent(2));
            // Killed by the opposing Sans, mine strikes it back, so both die and each side's pile
            // gets exactly one card.
            Run(mine.TakeDamage(4, theirs));
            Assert.True(mine.Dead && theirs.Dead);
            Assert.Single(Pile.playerCards);
            Assert.Single(Pile.opponentCards);

            var grounded = Play("Sans", Player(0));
            var flying = Play("Sans", Player(1), new CardModificationInfo(Ability.Flying));
            var killers = new[] { Play("Torsavex", Opponent(0)), Play("Torsavex", Opponent(1)) };
            // In combat the opposing Torsavexes kill both Sans, grounded and flying alike, and
            // each killer is struck once.
            Turns.DoCombat(false);
            Assert.True(grounded.Dead && flying.Dead);
            // 6 health less Lazy Bones' 4 attack
            Assert.All(killers, k => Assert.Equal(2, k.Health));
        }

        [Fact]
        public void DeathMetalHitsItsNeighboursAndTheOpposingThreeThenGainsAttack()
        {
            var neighbour = Play("Opossum", Player(0));
            var opposite = Play("Opossum", Opponent(1));
            var diagonal = Play("Soulgate", Opponent(0));
            var spared = Play("Opossum", Opponent(3));
            var metal = Play("Flembones", Player(1));
            // Flembones on entering hits Player(0) and Opponent(0) to Opponent(2); Opponent(3) is
            // out of reach and keeps 1 health. Flembones ends at 3 attack.
            Assert.True(neighbour.Dead && opposite.Dead);
            Assert.Equal(1, diagonal.Health);
            Assert.Equal(1, spared.Health);
            Assert.Equal(3, metal.Attack);
        }

        [Fact]
        public void DecayAndIgnitionChangeStatsAtTheOwnersUpkeepUntilDeath()
        {
            var decay = Play("Anorexia", Player(0));
            var ignition = Play("Combustor", Player(3));
            // After the opponent's upkeep and one of the player's, Decay is at 0/2 and Ignition at
            // 1/4.
            Turns.DoUpkeep(false);
            Turns.DoUpkeep(true);
            Assert.Equal((0, 2), (decay.Attack, decay.Health));
            Assert.Equal((1, 4), (ignition.Attack, ignition.Health));

            // Decay dies by the third player upkeep, Ignition by the fifth.
            Turns.DoUpkeep(true);
            Turns.DoUpkeep(true);
            Assert.True(decay.Dead);
            Turns.DoUpkeep(true);
            Turns.DoUpkeep(true);
            Assert.True(ignition.Dead);
        }

        [Fact]
        public void DefilerDrawsThenDiscardsTheChosenCard()
        {
            // The draw phase takes one base card and Defiler's draw takes the other, emptying the
            // deck; the picked Revenant is then discarded, leaving the Opossum.
            Turns.DoPlayerDraw();
            var phone = Play("Skelephone", Player(0));
            Table.Pick("Revenant");
            Run(phone.Die(false, null));
            Assert.Empty(CardDrawPiles.Instance.Deck.Cards);
            Assert.Equal("Opossum", Assert.Single(Hand).Info.name);
        }

        [Fact]
        public void EncroachmentCopiesOncePerStackAtTheSecondTurnEnd()
        {
            Play("OdiousMass", Player(0));
            // The second Odious Mass gets a second Encroachment through its Info mods, so the
            // sigil is stacked.
            Play("OdiousMass", Player(1)).Info.Mods.Add(new CardModificationInfo(DrawCopyDelay.ability));
            Play("Opossum", Player(2), new CardModificationInfo(DrawCopyDelay.ability));
            Turns.DoTurnEnd(true);
            Turns.DoTurnEnd(false);
            // No copies come after the first player and opponent turn ends; they come at the
            // second player turn end.
            Assert.Empty(Hand);
            Turns.DoTurnEnd(true);
            // one copy from the first Odious Mass, two from the stacked one, one from the Opossum
            Assert.Equal(3, Hand.Count(c => c.Info.name == "RevenantMod_OdiousMass"));
            Assert.Equal("Opossum", Assert.Single(Hand, c => c.Info.name != "RevenantMod_OdiousMass").Info.name);
            Turns.DoTurnEnd(true);
            // No more copies come later: the hand stays at 4.
            Assert.Equal(4, Hand.Count);
        }

        [Fact]
        public void SkeletonizeHandsOverASkeletonCarryingTheCard()
        {
            var skull = Play("FulmineSkull", Player(0));
            // Extras to see what passes to the skeleton: gold emission, a copyable 1/2 mod with
            // Flying and a non-copyable +2 attack.
            skull.Info.appearanceBehaviour.Add(CardAppearanceBehaviour.Appearance.GoldEmission);
            skull.Info.Mods.Add(new CardModificationInfo(1, 2) { abilities = { Ability.Flying } });
            skull.Info.Mods.Add(new CardModificationInfo(2, 0) { nonCopyable = true });
            Run(skull.Die(false, null));

            var skeleton = Assert.Single(Hand);
            // The skeleton keeps the dead card's displayed name and appearance, adds the copied
            // Flying to its own Brittle and IceCube, and carries the Reptile tribe.
            Assert.Equal(("Skeleton", "Fulmine Skull"), (skeleton.Info.name, skeleton.Info.displayedName));
            Assert.Equal(new[] { CardAppearanceBehaviour.Appearance.GoldEmission }, skeleton.Info.appearanceBehaviour);
            // Skeleton's 1/1 plus the copyable mod's attack, without its health
            Assert.Equal((2, 1), (skeleton.Attack, skeleton.Health));
            Assert.Equal(new[] { Ability.Brittle, Ability.IceCube, Ability.Flying }, skeleton.AllAbilities());
            Assert.Contains(Tribe.Reptile, skeleton.Info.tribes);

            // Skeletonize from a deck card's mod comes back negated: no chain of skeletons
            CardInfo opossum = Info("Opossum");
            opossum.Mods.Add(new CardModificationInfo(DrawCopySkeleton.ability));
            Run(Board.CreateCardInSlot(opossum, Player(1)));
            Run(Player(1).Card.Die(false, null));
            // This skeleton is played and killed, and only the first one remains in hand.
            var second = Hand.Last();
            Run(Board.ResolveCardOnBoard(second, Player(2)));
            Run(second.Die(false, null));
            Assert.Same(skeleton, Assert.Single(Hand));
        }

        [Fact]
        public void ExplodingCorpseFillsEveryEmptySlotWithGutsUnlessSacrificed()
        {
            // Sacrificed, TheBloated leaves no guts: every slot, its own too, ends empty.
            Run(Play("TheBloated", Player(0)).Die(true, null));
            Assert.All(Board.AllSlotsCopy, s => Assert.Null(s.Card));

            var opossum = Play("Opossum", Opponent(1));
            Run(Play("TheBloated", Player(1)).Die(false, opossum));
            // Killed, it fills the other slots with Guts; the occupied Opponent(1) keeps its
            // Opossum.
            Assert.Same(opossum, Opponent(1).Card);
            // all 8 slots but the Opossum's
            Assert.Equal(7, Board.AllSlotsCopy.Count(s => s.Card?.Info.name == "RevenantMod_Guts"));
        }
    }
}
