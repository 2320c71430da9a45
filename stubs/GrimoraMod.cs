// Stand-in for the undead campaign mod (GUID arackulele.inscryption.grimoramod), an optional
// plug-in: it registers the one card of its that the plug-in draws by name, and keeps the starter
// decks it is given.
using System.Collections.Generic;
using BepInEx;
using InscryptionAPI.Card;
using UnityEngine;

namespace GrimoraMod
{
    [BepInPlugin("arackulele.inscryption.grimoramod", "GrimoraMod", "1.0.0")]
    public class GrimoraPlugin : BaseUnityPlugin
    {
        private void Awake() => CardManager.New("arackulele.inscryption.grimoramod", "Zombie", "Zombie", 1, 1);
    }

    public static class StarterDecks
    {
        public static List<(string Name, List<string> Cards, Sprite Icon)> Decks { get; } = new();

        public static void AddGrimoraStarterdeck(List<string> cards, Sprite sprite, string name) => Decks.Add((name, cards, sprite));
    }
}
