// The start: does the host's part and no more. Loads the stand-in plug-ins named on the command
// line (grimora, packs, kcm), then the plug-in, and prints what the plug-in registered.
using System;
using System.Linq;
using BepInEx.Bootstrap;
using DiskCardGame;
using InscryptionAPI.Ascension;
using InscryptionAPI.Card;

// The other plug-ins are loaded before the plug-in, so their Chainloader.PluginInfos entries
// already exist when its Awake runs. Each is loaded only when its word appears anywhere among the
// arguments.
if (args.Contains("grimora")) Chainloader.LoadPlugin(typeof(GrimoraMod.GrimoraPlugin));
if (args.Contains("packs")) Chainloader.LoadPlugin(typeof(Infiniscryption.PackManagement.PackPlugin));
if (args.Contains("kcm")) Chainloader.LoadPlugin(typeof(Infiniscryption.P03KayceeRun.P03Plugin));
Chainloader.LoadPlugin(typeof(RevenantMod.RevenantMod));

// Each sigil prints as its rulebook name followed by its enum number. GetInfo falls back to a
// plain info for sigils that nothing registered, so base-game sigils print too: for example,
// Brittle prints as "Brittle [5]".
static string Sigils(System.Collections.Generic.IEnumerable<Ability> sigils) =>
    string.Join(", ", sigils.Select(a => $"{AbilitiesUtil.GetInfo(a).rulebookName} [{(int)a}]"));

// Gives an empty string when the card has no stat icon. Otherwise it gives the registered icon's
// rulebook name, or the enum value's name when nothing is registered under that id.
static string StatIcon(CardInfo c) => c.specialStatIcon == SpecialStatIcon.None ? ""
    : $"; stat icon: {StatIconManager.AllStatIcons.Find(i => i.Id == c.specialStatIcon)?.Info.rulebookName ?? c.specialStatIcon.ToString()}";

Console.WriteLine($"\nAbilities ({AbilityManager.AllAbilities.Count}):");
foreach (var a in AbilityManager.AllAbilities)
    Console.WriteLine($"  {a.Info.rulebookName} [{(int)a.Id}] power {a.Info.powerLevel} ({a.AbilityBehavior.Name}): {a.Info.rulebookDescription}");

Console.WriteLine($"\nStat icons ({StatIconManager.AllStatIcons.Count}):");
foreach (var i in StatIconManager.AllStatIcons)
    Console.WriteLine($"  {i.Info.rulebookName} ({i.VariableStatBehavior.Name}): {i.Info.rulebookDescription}");

// The prefix filter keeps only the plug-in's own cards, because CardManager.New names each card
// prefix_name and AllCardsCopy also holds the game's cards.
var cards = CardManager.AllCardsCopy.Where(c => c.name.StartsWith(RevenantMod.RevenantMod.PluginPrefix + "_")).ToList();
Console.WriteLine($"\nCards ({cards.Count}):");
foreach (var c in cards)
    Console.WriteLine($"  {c.name} \"{c.displayedName}\" {c.Attack}/{c.Health} cost blood {c.cost} bones {c.BonesCost} energy {c.EnergyCost}, temple {c.temple}; sigils: {Sigils(c.Abilities)}{StatIcon(c)}");

// When a plug-in with this GUID is loaded, the undead mod's own deck list is printed and the API's
// starter decks are skipped.
if (Chainloader.PluginInfos.ContainsKey("arackulele.inscryption.grimoramod"))
{
    Console.WriteLine($"\nUndead mod starter decks ({GrimoraMod.StarterDecks.Decks.Count}):");
    foreach (var d in GrimoraMod.StarterDecks.Decks)
        Console.WriteLine($"  {d.Name}: {string.Join(", ", d.Cards)}");
}
else
{
    Console.WriteLine($"\nStarter decks ({StarterDeckManager.AllDecks.Count}):");
    // The unlock check is called with 0. A deck shows as locked only when it has a check and that
    // check returns false; a deck with no check counts as unlocked.
    foreach (var d in StarterDeckManager.AllDecks)
        Console.WriteLine($"  {d.Title}{(d.CustomUnlockCheck?.Invoke(0) == false ? " (locked)" : "")}: {string.Join(", ", d.CardNames)}");
}

// Pack info is printed only when a plug-in with the pack manager's GUID was loaded.
if (Chainloader.PluginInfos.ContainsKey("zorro.inscryption.infiniscryption.packmanager"))
{
    var pack = Infiniscryption.PackManagement.PackManager.GetPackInfo(RevenantMod.RevenantMod.PluginPrefix);
    Console.WriteLine($"\nPack \"{pack.Title}\": {pack.Description} Valid for {string.Join(", ", pack.ValidFor)}; split by temple: {pack.SplitPackByCardTemple}");
}
