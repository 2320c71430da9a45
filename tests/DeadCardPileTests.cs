/*
 * Checks the graveyard pile. Each death lands in its side's list as a copy of the card's info with
 * a sacrifice flag, and the lists empty when the table ends. Some cards leave or skip the pile: an
 * evocation revive, Ourobones going back to hand and RalviVex going back to the deck.
 */
using System.Linq;
using DiskCardGame;
using Xunit;

namespace RevenantMod.Tests
{
    public class DeadCardPileTests : TableTest
    {
        public DeadCardPileTests() : base("Opossum", "Opossum") { }

        /// <summary>
        /// Creates the card in the slot and kills it at once; wasSacrifice reaches the pile entry's
        /// WasSacrifice.
        /// </summary>
        private void Kill(CardInfo info, CardSlot slot, bool wasSacrifice = false)
        {
            Run(Board.CreateCardInSlot(info, slot));
            Run(slot.Card.Die(wasSacrifice));
        }

        [Fact]
        public void EachDeathGoesToItsSidesPileUntilTheTableEnds()
        {
            CardInfo info = Info("Opossum");
            // Attack 3 is the Opossum's 1 plus this +2 mod, so the pile's copy keeps mods though
            // it is another object.
            info.Mods.Add(new CardModificationInfo(2, 0));
            Kill(info, Player(0), true);
            Kill(Info("Revenant"), Opponent(0));

            GraveyardManager.DeadCardData dead = Assert.Single(Pile.playerCards);
            Assert.NotSame(info, dead.DeadCardInfo);
            Assert.Equal(3, dead.DeadCardInfo.Attack);
            Assert.True(dead.WasSacrifice);
            Assert.False(Assert.Single(Pile.opponentCards).WasSacrifice);
            Assert.Equal("Revenant", Pile.opponentCards[0].DeadCardInfo.name);

            // The old pile is kept to see End empty its lists; after Set, Pile is read again in
            // case it is a new object.
            GraveyardManager pile = Pile;
            Table.End();
            Assert.Empty(pile.playerCards);
            Table.Set();
            Assert.Empty(Pile.playerCards);
            Assert.Empty(Pile.opponentCards);
        }

        [Fact]
        public void EvocationBringsBackTheOldestNonBrittleDeadCard()
        {
            Run(Resources.AddMaxEnergy(3));
            Run(Resources.AddEnergy(3));
            var evocation = Play("NekrosPrime", Player(0)).GetComponent<ActivatedEnergyRevive>();
            // With an empty pile, then only a brittle Skeleton in it, both activations fail and
            // energy stays at 3.
            Assert.False(evocation.TryActivate());
            Kill(Info("Skeleton"), Player(1));
            Assert.False(evocation.TryActivate());
            Assert.Equal(3, Resources.PlayerEnergy);

            Kill(Info("Opossum"), Player(2));
            Kill(Info("Revenant"), Player(3));
            // Of Skeleton, Opossum and Revenant, the oldest non-brittle card is the Opossum; only
            // it goes to hand, and all 3 energy are spent.
            Assert.True(evocation.TryActivate());

            Assert.Equal(0, Resources.PlayerEnergy);
            Assert.Equal("Opossum", Assert.Single(Hand).Info.name);
            Assert.Equal(new[] { "Skeleton", "Revenant" }, Pile.playerCards.Select(d => d.DeadCardInfo.name));
        }

        [Fact]
        public void OurobonesComesStraightBackStrongerAndDearer()
        {
            Kill(Info("Ourobones"), Player(0));
            PlayableCard back = Assert.Single(Hand);
            Assert.Empty(Pile.playerCards);
            // Each return adds 1/1 and 2 bones to the cost: 2/2 for 4, then 3/3 for 6.
            Assert.Equal((2, 2, 4), (back.Info.Attack, back.Info.Health, back.Info.BonesCost));

            Run(Board.ResolveCardOnBoard(back, Player(1)));
            Run(back.Die(false));
            back = Assert.Single(Hand);
            Assert.Equal((3, 3, 6), (back.Info.Attack, back.Info.Health, back.Info.BonesCost));
        }

        [Fact]
        public void MasterOuroReturnsToTheDeckAndIsDrawnFirstInTheDrawPhase()
        {
            Kill(Info("RalviVex"), Player(0));
            Assert.Empty(Pile.playerCards);
            CardInfo copy = CardDrawPiles.Instance.Deck.Cards.Last();
            Assert.Equal(("RevenantMod_RalviVex", 2, 2, 4), (copy.name, copy.Attack, copy.Health, copy.EnergyCost));

            // A plain deck draw takes an Opossum, but the draw phase puts that same copy in hand.
            Run(CardDrawPiles.Instance.DrawCardFromDeck());
            Assert.Equal("Opossum", Hand.Last().Info.name);
            Turns.DoPlayerDraw();
            Assert.Same(copy, Hand.Last().Info);
        }
    }
}
