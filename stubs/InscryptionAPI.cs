// Stand-in for the game's modding API (InscryptionAPI): registries for what a plug-in adds
// (sigils, stat icons, specials, cards, starter decks), the card extension methods, custom
// triggers, embedded textures and save data kept in memory.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using DiskCardGame;
using InscryptionAPI.Guid;
using UnityEngine;

namespace InscryptionAPI.Guid
{
    public static class GuidManager
    {
        /// <summary>
        /// The numbers handed out are kept only in memory in this stub, unlike the API, which
        /// stores them in save data so each guid and name keeps its number across sessions.
        /// </summary>
        private static readonly Dictionary<string, int> values = new();
        private static readonly Dictionary<(Type, int), string> names = new();

        /// <summary>The same value for the same pair, above every named member of the enum.</summary>
        public static T GetEnumValue<T>(string guid, string value) where T : unmanaged, Enum
        {
            string key = $"{typeof(T).FullName}|{guid}|{value}";
            if (!values.TryGetValue(key, out int number))
            {
                number = Enum.GetValues(typeof(T)).Cast<object>().Max(Convert.ToInt32) + 1 + names.Keys.Count(k => k.Item1 == typeof(T));
                values[key] = number;
                names[(typeof(T), number)] = value;
            }
            return (T)Enum.ToObject(typeof(T), number);
        }

        internal static string NameOf<T>(T value) where T : Enum =>
            names.TryGetValue((typeof(T), Convert.ToInt32(value)), out string name) ? name : null;
    }
}

namespace InscryptionAPI.Card
{
    public static class AbilityManager
    {
        public class FullAbility
        {
            public Ability Id { get; internal set; }
            public AbilityInfo Info { get; internal set; }
            public Type AbilityBehavior { get; internal set; }
        }

        /// <summary>
        /// Holds only the sigils added through New in this stub, unlike the API, whose list also
        /// holds every base-game sigil.
        /// </summary>
        public static List<FullAbility> AllAbilities { get; } = new();

        /// <summary>
        /// tex is ignored in this stub, unlike the API, which uses it as the sigil's icon.
        /// </summary>
        public static AbilityInfo New(string guid, string rulebookName, string rulebookDescription, Type behavior, Texture2D tex)
        {
            AbilityInfo info = ScriptableObject.CreateInstance<AbilityInfo>();
            info.name = $"{guid}_{rulebookName}";
            info.ability = GuidManager.GetEnumValue<Ability>(guid, rulebookName);
            info.rulebookName = rulebookName;
            info.rulebookDescription = rulebookDescription;
            AllAbilities.Add(new FullAbility { Id = info.ability, Info = info, AbilityBehavior = behavior });
            return info;
        }
    }

    public static class StatIconManager
    {
        public class FullStatIcon
        {
            public SpecialStatIcon Id { get; internal set; }
            public StatIconInfo Info { get; internal set; }
            public Type VariableStatBehavior { get; internal set; }
        }

        public static List<FullStatIcon> AllStatIcons { get; } = new();

        public static StatIconInfo New(string guid, string rulebookName, string rulebookDescription, Type behavior)
        {
            StatIconInfo info = ScriptableObject.CreateInstance<StatIconInfo>();
            info.name = $"{guid}_{rulebookName}";
            info.iconType = GuidManager.GetEnumValue<SpecialStatIcon>(guid, rulebookName);
            info.rulebookName = rulebookName;
            info.rulebookDescription = rulebookDescription;
            Add(guid, info, behavior);
            return info;
        }

        /// <summary>Registers the icon, in place of one registered before under the same id.</summary>
        public static FullStatIcon Add(string guid, StatIconInfo info, Type behavior)
        {
            FullStatIcon icon = new() { Id = info.iconType, Info = info, VariableStatBehavior = behavior };
            AllStatIcons.RemoveAll(i => i.Id == icon.Id);
            AllStatIcons.Add(icon);
            return icon;
        }
    }

    public static class SpecialTriggeredAbilityManager
    {
        public class FullSpecialTriggeredAbility
        {
            public SpecialTriggeredAbility Id { get; internal set; }
            public string AbilityName { get; internal set; }
            public Type AbilityBehaviour { get; internal set; }
        }

        public static List<FullSpecialTriggeredAbility> AllSpecialTriggers { get; } = new();

        public static FullSpecialTriggeredAbility Add(string guid, string abilityName, Type behavior)
        {
            FullSpecialTriggeredAbility special = new()
            {
                Id = GuidManager.GetEnumValue<SpecialTriggeredAbility>(guid, abilityName),
                AbilityName = abilityName,
                AbilityBehaviour = behavior
            };
            AllSpecialTriggers.Add(special);
            return special;
        }
    }

    public static class CardManager
    {
        /// <summary>Every card CardLoader knows: the game's own and those added here.</summary>
        public static List<CardInfo> AllCardsCopy => new(CardLoader.allData);

        /// <summary>Makes and registers the card "modPrefix_name".</summary>
        public static CardInfo New(string modPrefix, string name, string displayName, int attack, int health, string description = null)
        {
            CardInfo info = ScriptableObject.CreateInstance<CardInfo>();
            info.name = $"{modPrefix}_{name}";
            info.displayedName = displayName;
            info.baseAttack = attack;
            info.baseHealth = health;
            info.description = description;
            Add(modPrefix, info);
            return info;
        }

        /// <summary>Registers the card, in place of one registered before under the same name.</summary>
        public static void Add(string modPrefix, CardInfo newCard)
        {
            CardLoader.allData.RemoveAll(c => c.name == newCard.name);
            CardLoader.allData.Add(newCard);
        }
    }

    public static class AbilityExtensions
    {
        public static AbilityInfo SetDefaultPart1Ability(this AbilityInfo info) =>
            info.AddMetaCategories(AbilityMetaCategory.Part1Rulebook, AbilityMetaCategory.Part1Modular);

        public static AbilityInfo SetActivated(this AbilityInfo info, bool activated = true)
        {
            info.activated = activated;
            return info;
        }

        public static AbilityInfo AddMetaCategories(this AbilityInfo info, params AbilityMetaCategory[] categories)
        {
            info.metaCategories.AddRange(categories.Except(info.metaCategories));
            return info;
        }

        public static StatIconInfo SetDefaultPart1Ability(this StatIconInfo info)
        {
            info.metaCategories.Add(AbilityMetaCategory.Part1Rulebook);
            return info;
        }

        public static StatIconInfo SetIcon(this StatIconInfo info, Texture2D icon)
        {
            info.iconGraphic = icon;
            return info;
        }

        public static StatIconInfo SetPixelIcon(this StatIconInfo info, Texture2D icon)
        {
            info.pixelIconGraphic = icon;
            return info;
        }
    }

    public static class CardExtensions
    {
        public static CardInfo SetCost(this CardInfo info, int bloodCost = 0, int bonesCost = 0, int energyCost = 0)
        {
            info.cost = bloodCost;
            info.bonesCost = bonesCost;
            info.energyCost = energyCost;
            return info;
        }

        public static CardInfo SetPortrait(this CardInfo info, Texture2D portrait)
        {
            info.portraitTex = portrait;
            return info;
        }

        public static CardInfo SetEmissivePortrait(this CardInfo info, Texture2D emission)
        {
            info.emissionTex = emission;
            return info;
        }

        public static CardInfo AddAbilities(this CardInfo info, params Ability[] abilities)
        {
            info.abilities.AddRange(abilities);
            return info;
        }

        public static CardInfo AddAppearances(this CardInfo info, params CardAppearanceBehaviour.Appearance[] appearances)
        {
            info.appearanceBehaviour.AddRange(appearances);
            return info;
        }

        public static CardInfo SetRare(this CardInfo info) => info.AddMetaCategories(CardMetaCategory.Rare);

        public static CardInfo SetCardTemple(this CardInfo info, CardTemple temple)
        {
            info.temple = temple;
            return info;
        }

        public static CardInfo SetDefaultPart1Card(this CardInfo info) =>
            info.AddMetaCategories(CardMetaCategory.ChoiceNode, CardMetaCategory.TraderOffer);

        public static CardInfo SetOnePerDeck(this CardInfo info, bool onePerDeck = true)
        {
            info.onePerDeck = onePerDeck;
            return info;
        }

        public static CardInfo SetTerrain(this CardInfo info) => info.AddTraits(Trait.Terrain);

        public static CardInfo AddTraits(this CardInfo info, params Trait[] traits)
        {
            info.traits.AddRange(traits);
            return info;
        }

        public static CardInfo AddMetaCategories(this CardInfo info, params CardMetaCategory[] categories)
        {
            info.metaCategories.AddRange(categories);
            return info;
        }

        public static CardInfo AddTribes(this CardInfo info, params Tribe[] tribes)
        {
            info.tribes.AddRange(tribes);
            return info;
        }

        public static CardInfo AddSpecialAbilities(this CardInfo info, params SpecialTriggeredAbility[] specials)
        {
            info.specialAbilities.AddRange(specials);
            return info;
        }

        public static CardInfo SetSpecialAbilities(this CardInfo info, params SpecialTriggeredAbility[] specials)
        {
            info.specialAbilities = specials.ToList();
            return info;
        }

        public static CardInfo SetStatIcon(this CardInfo info, SpecialStatIcon statIcon)
        {
            info.specialStatIcon = statIcon;
            return info;
        }

        public static CardInfo SetEvolve(this CardInfo info, string evolveInto, int numberOfTurns)
        {
            info.evolveName = evolveInto;
            info.evolveTurns = numberOfTurns;
            return info;
        }

        public static CardInfo SetIceCube(this CardInfo info, string iceCubeName)
        {
            info.iceCubeName = iceCubeName;
            return info;
        }

        public static bool LacksAbility(this CardInfo info, Ability ability) => !info.HasAbility(ability);

        public static bool NotDead(this PlayableCard card) => card && !card.Dead;

        /// <summary>The card's sigils, less those negated.</summary>
        public static List<Ability> AllAbilities(this PlayableCard card) => card.Sigils();
    }
}

namespace InscryptionAPI.Ascension
{
    public static class StarterDeckManager
    {
        public class FullStarterDeck
        {
            public string Title { get; internal set; }
            public List<string> CardNames { get; internal set; }
            public Func<int, bool> CustomUnlockCheck { get; set; }
        }

        public static List<FullStarterDeck> AllDecks { get; } = new();

        /// <summary>
        /// guid and iconTexture are ignored in this stub, unlike the API, which keeps them with the
        /// deck.
        /// </summary>
        public static FullStarterDeck New(string guid, string title, Texture2D iconTexture, string[] cardNames)
        {
            FullStarterDeck deck = new() { Title = title, CardNames = cardNames.ToList() };
            AllDecks.Add(deck);
            return deck;
        }
    }
}

namespace InscryptionAPI.Helpers
{
    public static class TextureHelper
    {
        /// <summary>The assembly's embedded resource whose name ends in "." and the file name, as a texture.</summary>
        public static Texture2D GetImageAsTexture(string pathCouldBeAsmManifest, Assembly target)
        {
            // This stub only finds the resource's name and returns an empty texture, unlike the
            // API, which also accepts a file path and loads the image's pixels into the texture.
            string resource = target.GetManifestResourceNames().FirstOrDefault(r => r.EndsWith("." + pathCouldBeAsmManifest, StringComparison.Ordinal))
                ?? throw new FileNotFoundException($"No embedded image named {pathCouldBeAsmManifest}", pathCouldBeAsmManifest);
            return new Texture2D { name = resource };
        }

        /// <summary>
        /// Only the name is copied in this stub, unlike the API, which builds a sprite from the
        /// texture.
        /// </summary>
        public static Sprite ConvertTexture(Texture2D texture) => new() { name = texture.name };
    }

    public static class ResourcesManagerHelpers
    {
        /// <summary>Lowers the player's max energy; energy is kept no higher than it.</summary>
        public static IEnumerator RemoveMaxEnergy(this ResourcesManager manager, int amount)
        {
            manager.PlayerMaxEnergy = Math.Max(0, manager.PlayerMaxEnergy - amount);
            manager.PlayerEnergy = Math.Min(manager.PlayerEnergy, manager.PlayerMaxEnergy);
            yield break;
        }
    }
}

namespace InscryptionAPI.Helpers.Extensions
{
    public static class Extensions
    {
        /// <summary>The slot's neighbours in its row; without removeNulls a missing neighbour is a null entry.</summary>
        public static List<CardSlot> GetAdjacentSlots(this CardSlot slot, bool removeNulls = false)
        {
            List<CardSlot> slots = new() { BoardManager.Instance.GetAdjacent(slot, true), BoardManager.Instance.GetAdjacent(slot, false) };
            if (removeNulls)
                slots.RemoveAll(s => s == null);
            return slots;
        }
    }
}

namespace InscryptionAPI.Triggers
{
    public interface IPassiveHealthBuff
    {
        int GetPassiveHealthBuff(PlayableCard target);
    }

    public interface IOnBellRung
    {
        bool RespondsToBellRung(bool playerCombatPhase);
        IEnumerator OnBellRung(bool playerCombatPhase);
    }

    public interface IGetAttackingSlots
    {
        bool RespondsToGetAttackingSlots(bool playerIsAttacker, List<CardSlot> originalSlots, List<CardSlot> currentSlots);
        List<CardSlot> GetAttackingSlots(bool playerIsAttacker, List<CardSlot> originalSlots, List<CardSlot> currentSlots);
        int TriggerPriority(bool playerIsAttacker, List<CardSlot> originalSlots);
    }

    public static class CustomTriggerFinder
    {
        /// <summary>The card's behaviours of that type, also after the card is destroyed.</summary>
        public static IEnumerable<T> FindTriggersOnCard<T>(PlayableCard card) => card.gameObject.components.OfType<T>().ToList();

        public static IEnumerator Trigger<T>(CardTriggerHandler handler, Func<T, bool> respond, Func<T, IEnumerator> trigger) =>
            handler.Trigger(respond, trigger);
    }
}

namespace InscryptionAPI.Saves
{
    /// <summary>Values by GUID and key, kept in memory.</summary>
    public class ModdedSaveData
    {
        /// <summary>
        /// Values are kept only in memory in this stub, unlike the API, which writes them to the
        /// game's save data.
        /// </summary>
        private readonly Dictionary<string, object> values = new();
        public bool GetValueAsBoolean(string guid, string key) => values.TryGetValue($"{guid}.{key}", out object value) && Convert.ToBoolean(value);
        public void SetValue(string guid, string key, object value) => values[$"{guid}.{key}"] = value;
    }

    public static class ModdedSaveManager
    {
        public static ModdedSaveData SaveData { get; } = new();
        public static ModdedSaveData RunState { get; } = new();
    }
}
