/*
 * Checks what loading registers: 30 sigils with the RevenantMod_ prefix, two stat icons, 47 Nature
 * cards and 9 starter decks whose card names all resolve. It also checks that the ritual deck's
 * unlock follows the UnlockRitualDeck save value.
 */
using System.Linq;
using DiskCardGame;
using InscryptionAPI.Ascension;
using InscryptionAPI.Card;
using InscryptionAPI.Saves;
using Xunit;

namespace RevenantMod.Tests
{
    public class LoadTests : TableTest
    {
        [Fact]
        public void LoadingRegistersSigilsIconsCardsAndStarterDecks()
        {
            Assert.Equal(30, AbilityManager.AllAbilities.Count(a => a.Info.name.StartsWith("RevenantMod_")));
            Assert.Equal(new[] { "Chime Power", "Digger Power" }, StatIconManager.AllStatIcons.Select(i => i.Info.rulebookName));
            var cards = CardManager.AllCardsCopy.Where(c => c.name.StartsWith("RevenantMod_")).ToList();
            Assert.Equal(47, cards.Count);
            Assert.All(cards, c => Assert.Equal(CardTemple.Nature, c.temple));

            Assert.Equal(9, StarterDeckManager.AllDecks.Count);
            // GetCardByName need only not throw for each name; what it returns is not checked.
            Assert.All(StarterDeckManager.AllDecks.SelectMany(d => d.CardNames), name => CardLoader.GetCardByName(name));
            var ritual = StarterDeckManager.AllDecks.Single(d => d.Title == "Deck_Ritual");
            // The flag is read through RevenantSaveManager, set through the save data under
            // PluginGuid and put back through the property, so both paths reach one value.
            bool unlocked = RevenantSaveManager.UnlockRitualDeck;
            ModdedSaveManager.SaveData.SetValue(RevenantMod.PluginGuid, "UnlockRitualDeck", false);
            Assert.False(ritual.CustomUnlockCheck(0));
            ModdedSaveManager.SaveData.SetValue(RevenantMod.PluginGuid, "UnlockRitualDeck", true);
            Assert.True(ritual.CustomUnlockCheck(0));
            RevenantSaveManager.UnlockRitualDeck = unlocked;
        }
    }
}
