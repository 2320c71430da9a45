/*
 * Checks the mod's special sigils and stat-computing abilities on the table that TableTest
 * provides. Each test places cards into Player or Opponent slots with Play, then drives the game's
 * phases through Turns or waits on coroutines through Run. It then asserts on bones, attack,
 * health, the damage scale, the hand or what sits in a slot. Bone and damage assertions compare
 * absolute totals, so each one builds on the gains the earlier steps of the same test produced.
 */
using System.Linq;
using DiskCardGame;
using Xunit;

namespace RevenantMod.Tests
{
    public class SpecialAndStatTests : TableTest
    {
        public SpecialAndStatTests() : base("Opossum") { }

        /// <summary>
        /// Reads the player's current bone total, which every bone assertion below compares
        /// against.
        /// </summary>
        private static int Bones => Resources.PlayerBones;

        [Fact]
        public void ExcisemanGrantsTheOpposingBonesCostUpToTwelve()
        {
            Play("DrBones", Opponent(0));
            Play("Exorcist", Player(0));
            // The first Exorcist faces the DrBones and adds its bones cost, leaving 8 in the pool.
            Assert.Equal(8, Bones);
            // The mod raises this DrBones's cost by 10, but the Exorcist opposite adds at most 12,
            // so the total goes from 8 to 20.
            Play("DrBones", Opponent(1)).Info.Mods.Add(new CardModificationInfo { bonesCostAdjustment = 10 });
            Play("Exorcist", Player(1));
            Assert.Equal(20, Bones);
            // Opponent(2) is empty, so this Exorcist grants nothing.
            Play("Exorcist", Player(2));
            Assert.Equal(20, Bones);
        }

        [Fact]
        public void GrudgeCollectorGainsOneAttackPerTwoHitsOnItsOwnSide()
        {
            PlayableCard village = Play("UndeadVillage", Player(0));
            PlayableCard ally = Play("Sans", Player(1));
            PlayableCard foe = Play("Sans", Opponent(0));
            // Hits on the opposing Sans add nothing to the player's village, whoever deals them.
            Run(foe.TakeDamage(1, village));
            Run(foe.TakeDamage(1, null));
            Assert.Equal(0, village.Attack);
            Run(village.TakeDamage(1, foe));
            Run(ally.TakeDamage(1, null));
            // The village's own hit and the ally's hit make two hits on its side, worth one
            // attack.
            Assert.Equal(1, village.Attack);
            Run(ally.TakeDamage(1, null));
            // A third hit is still short of the next pair, so attack stays at 1 until the fourth.
            Assert.Equal(1, village.Attack);
            Run(ally.TakeDamage(1, null));
            Assert.Equal(2, village.Attack);

            PlayableCard foeVillage = Play("UndeadVillage", Opponent(1));
            Run(village.TakeDamage(1, null));
            Run(foe.TakeDamage(1, null));
            Run(foeVillage.TakeDamage(1, null));
            // The new opposing village counts only its own side's hits after it arrived: the Sans
            // hit and its own hit make two, worth 1. The hit on the player's village adds nothing.
            Assert.Equal(1, foeVillage.Attack);
        }

        [Fact]
        public void DiggerLatchesGiveBonesAtTheOwnersTurnEndAndLatchesPassTheirSigil()
        {
            PlayableCard undertaker = Play("Undertaker", Player(0));
            PlayableCard spade = Play("SpadeWarrior", Player(1));
            PlayableCard civilian = Play("UndeadCivilian", Player(2));
            PlayableCard heir = Play("Sans", Opponent(3));
            Turns.DoTurnEnd(false);
            // The opponent's turn end yields no bones; only the owner's turn end pays out.
            Assert.Equal(0, Bones);
            Turns.DoTurnEnd(true);
            Assert.Equal(2, Bones);
            foreach (PlayableCard latch in new[] { undertaker, spade, civilian })
            {
                // Picks the opposing Sans as the target before each latch card dies, so all three
                // latches land on the same heir.
                Table.Pick(Opponent(3));
                Run(latch.Die(false));
            }
            Assert.True(heir.HasAbility(Ability.BoneDigger));
            Assert.True(heir.HasAbility(LatchDiggerPrime.ability));
            Assert.True(heir.HasAbility(Ignition.ability));
        }

        [Fact]
        public void MacabreBonePulseGivesTwoBonesPerPlayerCardThenPerishes()
        {
            Play("Opossum", Player(0));
            Play("Skeleton", Player(1));
            Play("Opossum", Opponent(2));
            // not Play: its slot is empty again once it resolves
            Run(Board.CreateCardInSlot(Info("WhistleWind"), Player(2)));
            // The pulse's bones are added while the card resolves, after which it leaves its slot
            // for the discard pile.
            Assert.Equal(6, Bones);
            Assert.Null(Player(2).Card);
            Assert.Equal("RevenantMod_WhistleWind", Pile.playerCards.Single().DeadCardInfo.name);
            PlayableCard foes = Play("WhistleWind", Opponent(3));
            // An opposing copy gives the player no bones and stays on the board.
            Assert.Equal(6, Bones);
            Assert.False(foes.Dead);
        }

        [Fact]
        public void RelentlessRevenantTurnsNeighboursIntoRevenantsAtTheOwnersUpkeep()
        {
            PlayableCard kept = Play("Revenant", Player(0), new CardModificationInfo(0, 2));
            Run(kept.TakeDamage(1, null));
            Play("RevenantEldritch", Player(1));
            Play("Sans", Player(2));
            Play("Opossum", Player(3));
            Play("Opossum", Opponent(1));
            // During the opponent's upkeep the Sans next to the Eldritch is left as it is.
            Turns.DoUpkeep(false);
            Assert.Equal("RevenantMod_Sans", Player(2).Card.Info.name);
            Turns.DoUpkeep(true);
            PlayableCard turned = Player(2).Card;
            Assert.Equal("Revenant", turned.Info.name);
            // The Sans is replaced by a Brittle 3/1 Revenant, not merely given new stats.
            Assert.Equal((3, 1), (turned.Attack, turned.Health));
            Assert.True(turned.HasAbility(Ability.Brittle));
            // 1 base + 2 from the mod - 1 damage: a transform would have reset it to 1
            Assert.Same(kept, Player(0).Card);
            Assert.Equal(2, kept.Health);
            // The Opossum beside the freshly turned card stays unchanged, so neighbours turn only
            // once per upkeep, and the opposing card is never touched.
            Assert.Equal("Opossum", Player(3).Card.Info.name);
            Assert.Equal("Opossum", Opponent(1).Card.Info.name);
        }

        [Fact]
        public void BadOmenWeighsOneOnTheOwnersScaleWhenTheirBellRings()
        {
            Play("Harbinger", Player(0));
            Play("Harbinger", Opponent(1));
            // each Harbinger's 2 attack lands on the other side's scale through an empty slot
            Turns.DoCombat(true);
            // After the player's combat, the player's Harbinger puts 2 on the opponent's scale and
            // the player's bell puts 1 on their own scale.
            Assert.Equal((1, 2), (LifeManager.Instance.PlayerDamage, LifeManager.Instance.OpponentDamage));
            Turns.DoCombat(false);
            // The opponent's turn mirrors it: 1 + 2 = 3 for the player and 2 + 1 = 3 for the
            // opponent.
            Assert.Equal((3, 3), (LifeManager.Instance.PlayerDamage, LifeManager.Instance.OpponentDamage));
        }

        [Fact]
        public void SoothingMeadowsHealsEveryCardByOneAtTheOwnersUpkeep()
        {
            PlayableCard inochi = Play("InochiRare", Player(0));
            PlayableCard ally = Play("Sans", Player(1));
            PlayableCard foe = Play("Sans", Opponent(0));
            Run(inochi.TakeDamage(1, null));
            Run(ally.TakeDamage(2, null));
            Run(foe.TakeDamage(2, null));
            Turns.DoUpkeep(false);
            Turns.DoTurnEnd(true);
            // Neither the opponent's upkeep nor the player's turn end heals: the ally is still at
            // 4 - 2 = 2.
            Assert.Equal(2, ally.Health);
            Turns.DoUpkeep(true);
            // Every card gains exactly 1, the opposing one included: Inochi 1 → 2, each Sans 2 →
            // 3.
            Assert.Equal((2, 3, 3), (inochi.Health, ally.Health, foe.Health));
        }

        [Fact]
        public void SplittingCorpseFillsFreeNeighboursWithHalvesCarryingItsOtherSigils()
        {
            PlayableCard anorexia = Play("Anorexia", Player(1),
                new CardModificationInfo { abilities = { Ability.Sharp, Ability.Reach, Ability.Flying, Ability.Sniper } });
            Run(anorexia.Die(false));
            Assert.Equal("RevenantMod_DysmorphiaLeft", Player(0).Card.Info.name);
            Assert.Equal("RevenantMod_DysmorphiaRight", Player(2).Card.Info.name);
            Assert.Null(Player(1).Card);
            // Decay and the four added sigils, less Splitting Corpse, capped at 4
            var carried = Player(2).Card.Info.Mods.Single().abilities;
            Assert.Equal(4, carried.Count);
            Assert.Contains(Decay.ability, carried);
            Assert.DoesNotContain(SplittingCorpse.ability, carried);

            // At Opponent(0) there is no left neighbour, so the left half takes the dead card's
            // own slot and the right half goes to the free slot beside it.
            Run(Play("Anorexia", Opponent(0)).Die(false));
            Assert.Equal("RevenantMod_DysmorphiaLeft", Opponent(0).Card.Info.name);
            Assert.Equal("RevenantMod_DysmorphiaRight", Opponent(1).Card.Info.name);

            Run(Play("Anorexia", Player(3)).Die(false));
            Assert.Equal("RevenantMod_DysmorphiaLeft", Player(3).Card.Info.name);
            // Player(2) is taken and there is no slot to the right, so the left half stays in
            // place and the right half goes to the hand.
            Assert.Equal("RevenantMod_DysmorphiaRight", Assert.Single(Hand).Info.name);

            Run(Play("Anorexia", Player(1)).Die(true));
            // Dying as a sacrifice spawns no halves, in the slot or in the hand.
            Assert.Null(Player(1).Card);
            Assert.Single(Hand);
        }

        [Fact]
        public void TorpidSlotDoesNotAttack()
        {
            Play("Sans", Player(0));
            Play("Skeleton", Player(1));
            Play("Sans", Opponent(2));
            Turns.DoCombat(true);
            Assert.Equal(1, LifeManager.Instance.OpponentDamage);
            Turns.DoCombat(false);
            // The opposing Sans faces an empty slot yet deals no damage.
            Assert.Equal(0, LifeManager.Instance.PlayerDamage);
        }

        [Fact]
        public void ChimePowerCountsLivingBellCardsOnTheBoard()
        {
            PlayableCard chime = Play("BellBlocker", Player(0));
            Play("Opossum", Player(1));
            // The Opossum adds nothing; only the BellBlocker itself counts.
            Assert.Equal(1, chime.Attack);
            PlayableCard other = Play("BellBlocker", Opponent(3));
            Assert.Equal(2, chime.Attack);
            Run(other.Die(false));
            // Once the opposing BellBlocker dies, it no longer counts toward the attack.
            Assert.Equal(1, chime.Attack);
        }

        [Fact]
        public void DiggerPowerCountsDiggerSigilsOnTheBoard()
        {
            PlayableCard spade = Play("SpadeWarrior", Player(0));
            Assert.Equal(1, spade.Attack);
            Play("Opossum", Player(2));
            Play("MoleDigger", Opponent(0));
            Play("Undertaker", Player(1), new CardModificationInfo(Ability.BoneDigger));
            // its own Primed Digger Latch, the Mole Digger's Bone Digger, the Undertaker's Digger Latch and Bone Digger
            Assert.Equal(4, spade.Attack);
        }

        [Fact]
        public void InochisCurseKillsItAtFiveHealthAndHandsOverTheDarkInochi()
        {
            PlayableCard weak = Play("InochiRare", Player(0), new CardModificationInfo(0, 2));
            PlayableCard strong = Play("InochiRare", Player(1));
            // 2 base + 3: the mod the dark Inochi must keep
            strong.Info.Mods.Add(new CardModificationInfo(0, 3));
            Turns.DoUpkeep(false);
            // Inochi's curse acts only during its owner's upkeep.
            Assert.False(strong.Dead);
            Turns.DoUpkeep(true);
            Assert.False(weak.Dead);
            // Only the Inochi whose health reached 5 dies; the one at 2 + 2 = 4 survives.
            Assert.True(strong.Dead);
            PlayableCard dark = Assert.Single(Hand);
            Assert.Equal("RevenantMod_InochiDark", dark.Info.name);
            Assert.Equal(5, dark.Health);

            Turns.DoPlayerDraw();
            Assert.Equal(2, Hand.Count);
            Run(weak.TakeDamage(90, null));
            Assert.True(weak.Dead);
            // When the last Inochi dies, the hand empties, both the dark Inochi and the drawn card
            // included.
            Assert.Empty(Hand);
        }

        [Fact]
        public void CardGetterOfADestroyedCardsBehaviourGivesABlankCard()
        {
            PlayableCard card = Play("Exorcist", Player(0));
            Exciseman sigil = card.GetComponent<Exciseman>();
            UnityEngine.Object.Destroy(card.gameObject);
            // The sigil's Card getter, read after its card's GameObject was destroyed, returns a
            // separate blank card with no name and no abilities.
            PlayableCard blank = sigil.Card;
            Assert.NotSame(card, blank);
            Assert.Null(blank.Info.name);
            Assert.Empty(blank.Info.Abilities);
        }
    }
}
