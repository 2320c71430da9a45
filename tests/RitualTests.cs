/*
 * Checks the Torsavex ritual. The run deck's Undertaker, Undead Civilian, Undead Village and
 * Combustor on the player's board are all consumed, leaving Torsavex as the only deck card and a
 * free Torsavex in hand. Each hint line prints once and the ritual starter deck unlocks. Three of
 * the four do nothing, and the same cards on the opponent's side do nothing.
 */
using System.Linq;
using DiskCardGame;
using InscryptionAPI.Ascension;
using Xunit;

namespace RevenantMod.Tests
{
    public class RitualTests : TableTest
    {
        private static readonly string[] Ritual = { "Undertaker", "UndeadCivilian", "UndeadVillage", "Combustor" };
        private static readonly string[] Hints =
        {
            "Hecatomb the village you once lived.", "Seak for the shovel that digs forever.", "Bring me the lost one with a spark in hand."
        };

        public RitualTests() : base(Ritual) { }

        /// <summary>Plays the run deck's own cards of those names, in order, from the left.</summary>
        private void PlayFromDeck(params string[] names)
        {
            for (int i = 0; i < names.Length; i++)
                Run(Board.CreateCardInSlot(RunState.Run.playerDeck.Cards.Find(c => c.name == "RevenantMod_" + names[i]), Player(i)));
        }

        [Fact]
        public void TheThreeUndeadAndCombustorAreSacrificedForTorsavex()
        {
            // Cleared first so the unlock checked below comes from the ritual.
            RevenantSaveManager.UnlockRitualDeck = false;
            var ritualDeck = StarterDeckManager.AllDecks.Single(d => d.Title == "Deck_Ritual");
            Assert.False(ritualDeck.CustomUnlockCheck(0));

            string output = Output(() =>
            {
                // Three of the four do not trigger it: the deck still holds all 4 cards before the
                // table is reset.
                PlayFromDeck("Undertaker", "UndeadVillage", "Combustor");
                Assert.Equal(4, RunState.Run.playerDeck.Cards.Count);
                Table.End();
                Table.Set();
                PlayFromDeck(Ritual);
            });

            // Output lines are trimmed and each hint must match exactly one of them.
            Assert.All(Hints, hint => Assert.Single(output.Split('\n'), line => line.Trim() == hint));
            Assert.Equal("RevenantMod_Torsavex", Assert.Single(RunState.Run.playerDeck.Cards).name);
            Assert.Equal(4, Pile.playerCards.Count);
            Assert.All(Board.PlayerSlotsCopy, s => Assert.Null(s.Card));
            CardInfo torsavex = Assert.Single(Hand).Info;
            Assert.Equal(("RevenantMod_Torsavex", 0, 0), (torsavex.name, torsavex.BonesCost, torsavex.EnergyCost));
            Assert.True(ritualDeck.CustomUnlockCheck(0));

            for (int i = 0; i < Ritual.Length; i++)
                Play(Ritual[i], Opponent(i));
            Assert.Empty(Pile.opponentCards);
            Assert.All(Board.OpponentSlotsCopy, s => Assert.False(s.Card.Dead));
        }
    }
}
