using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using BepInEx.Bootstrap;
using DiskCardGame;
using Xunit;

// The host is one static world: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RevenantMod.Tests
{
    /// <summary>
    /// Loads the plug-in once, as the example does, and sets a new stand-in table for each test
    /// (ended when the test is done).
    /// </summary>
    public abstract class TableTest : IDisposable
    {
        static TableTest() => Chainloader.LoadPlugin(typeof(RevenantMod));

        protected static BoardManager3D Board => (BoardManager3D)BoardManager.Instance;

        /// <param name="runDeck">The run deck's cards, by name without the plug-in's prefix; the draw pile holds them.</param>
        protected TableTest(params string[] runDeck)
        {
            RunState.Run.playerDeck.Cards.Clear();
            foreach (string name in runDeck)
                RunState.Run.playerDeck.AddCard(Info(name));
            Table.Set();
        }

        public void Dispose() => Table.End();

        /// <summary>A copy of a registered card; a plug-in card is named without its prefix.</summary>
        protected static CardInfo Info(string name) =>
            CardLoader.GetCardByName(name is "Skeleton" or "Opossum" or "Revenant" || name.Contains('.') ? name : "RevenantMod_" + name);

        protected static void Run(IEnumerator routine) => BoardManager.Instance.StartCoroutine(routine);

        protected static CardSlot Player(int index) => Board.PlayerSlotsCopy[index];
        protected static CardSlot Opponent(int index) => Board.OpponentSlotsCopy[index];

        /// <summary>Makes the card and resolves it in the slot, on that slot's side.</summary>
        protected static PlayableCard Play(string name, CardSlot slot, params CardModificationInfo[] tempMods)
        {
            Run(Board.CreateCardInSlot(Info(name), slot));
            foreach (CardModificationInfo mod in tempMods)
                slot.Card.AddTemporaryMod(mod);
            return slot.Card;
        }

        protected static List<PlayableCard> Hand => PlayerHand.Instance.CardsInHand;
        protected static ResourcesManager Resources => ResourcesManager.Instance;
        protected static TurnManager Turns => TurnManager.Instance;
        protected static GraveyardManager Pile => Singleton<GraveyardManager>.Instance;

        /// <summary>What the host writes to standard output while the action runs.</summary>
        protected static string Output(Action action)
        {
            TextWriter console = Console.Out;
            StringWriter output = new();
            Console.SetOut(output);
            try { action(); }
            finally { Console.SetOut(console); }
            return output.ToString();
        }
    }
}
