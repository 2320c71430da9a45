/*
 * Registers this mod's sigils, two variable stat icons, its cards, its starter decks and, when the
 * pack manager is installed, a card pack with the Inscryption API as BepInEx loads the plugin.
 * Awake finds the Add_Ability… and Add_Card… methods by name through reflection and invokes them,
 * abilities first, because the card methods read static ids such as Ignition.ability or
 * DiggerAttack.icon that the ability methods store. Which other mods are installed steers three
 * choices: the card temple the cards get, which set of starter decks is built (five-card Grimora
 * lists or base decks of three or four cards), and whether a pack is described. Meta-category
 * values owned by the other mods are fetched by GUID and name so cards can be tagged for those
 * mods' pools.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using InscryptionAPI.Guid;
using DiskCardGame;
using HarmonyLib;
using BepInEx;
using InscryptionAPI.Card;
using BepInEx.Bootstrap;
using BepInEx.Logging;
using InscryptionAPI.Ascension;
using Infiniscryption.PackManagement;
using Sirenix.Utilities;
using UnityEngine;

namespace RevenantMod
{
    /// <summary>
    /// The soft dependencies only order loading: when the Infiniscryption or Grimora plugins are
    /// installed, BepInEx loads them first, so the Chainloader.PluginInfos checks in the static
    /// fields and in Awake can see them. The hard dependency keeps this plugin from loading at all
    /// without the API.
    /// </summary>
    [BepInPlugin(PluginGuid, PluginPrefix, PluginVersion)]
    [BepInDependency("cyantist.inscryption.api", BepInDependency.DependencyFlags.HardDependency)]
    [BepInDependency("zorro.inscryption.infiniscryption.packmanager", BepInDependency.DependencyFlags.SoftDependency)] // Infiniscryption API
    [BepInDependency("zorro.inscryption.infiniscryption.p03kayceerun", BepInDependency.DependencyFlags.SoftDependency)] // Infiniscryption API
    [BepInDependency("arackulele.inscryption.grimoramod", BepInDependency.DependencyFlags.SoftDependency)]
    [HarmonyPatch]
    public class RevenantMod : BaseUnityPlugin
    {
        /// <summary>
        /// Identifies the plugin to BepInEx and is passed as the owning GUID when the base-game
        /// starter decks are registered.
        /// </summary>
        public const string PluginGuid = "ralvivex.inscryption.revenantmod";
        /// <summary>
        /// Used as the Harmony id, the mod prefix of every ability and stat icon, the prefix
        /// CardManager.New joins to card names, and the pack key. For example "Soulgate" becomes
        /// "RevenantMod_Soulgate", the form the deck lists use.
        /// </summary>
        public const string PluginPrefix = "RevenantMod";
        public const string PluginVersion = "0.0.8";

        /// <summary>
        /// Set from the plugin's own Logger at the top of Awake so other code can log through this
        /// static; it is null until then.
        /// </summary>
        public static ManualLogSource Log;
        /// <summary>
        /// Harmony instance named by PluginPrefix; Awake uses it to apply the Harmony patches in
        /// this assembly.
        /// </summary>
        private readonly Harmony harmony = new Harmony(PluginPrefix);

        /// <summary>
        /// The API's GUID manager returns the same enum value for the same GUID and name pair, so
        /// tagging cards with this value puts them in the category the Grimora mod asks for under
        /// "GrimoraModChoiceNode". Every Add_Card method except InochiDark, Torsavex, Reanimated,
        /// the two Dysmorphia cards and Guts adds it.
        /// </summary>
        public static readonly CardMetaCategory GrimoraChoice = GuidManager.GetEnumValue<CardMetaCategory>("arackulele.inscryption.grimoramod", "GrimoraModChoiceNode");
        
        /// <summary>
        /// Chosen once when the class is initialised: Tech if the P03 run plugin is present, else
        /// Undead if the Grimora mod is present, else Nature. With both installed the result is
        /// Tech, because that check runs first. Every Add_Card method passes this value to
        /// SetCardTemple.
        /// </summary>
        public static readonly CardTemple CardTemple = Chainloader.PluginInfos.ContainsKey("zorro.inscryption.infiniscryption.p03kayceerun") ? CardTemple.Tech : Chainloader.PluginInfos.ContainsKey("arackulele.inscryption.grimoramod") ? CardTemple.Undead : CardTemple.Nature;

        /// <summary>
        /// These five region values are keyed by the P03 run plugin's GUID and its category names.
        /// Each card method adds the subset of regions in whose pools that card should appear.
        /// </summary>
        public static readonly CardMetaCategory WizardRegion = GuidManager.GetEnumValue<CardMetaCategory>("zorro.inscryption.infiniscryption.p03kayceerun", "WizardRegionCards");

        public static readonly CardMetaCategory NatureRegion = GuidManager.GetEnumValue<CardMetaCategory>("zorro.inscryption.infiniscryption.p03kayceerun", "NatureRegionCards");
        
        public static readonly CardMetaCategory UndeadRegion = GuidManager.GetEnumValue<CardMetaCategory>("zorro.inscryption.infiniscryption.p03kayceerun", "UndeadRegionCards");
        
        public static readonly CardMetaCategory TechRegion = GuidManager.GetEnumValue<CardMetaCategory>("zorro.inscryption.infiniscryption.p03kayceerun", "TechRegionCards");
        
        public static readonly CardMetaCategory NeutralRegion = GuidManager.GetEnumValue<CardMetaCategory>("zorro.inscryption.infiniscryption.p03kayceerun", "NeutralRegionCards");
        
        // Load abilities.
        public void Add_Ability_ActivatedBonesToEnergy()
        {
            // AbilityManager.New builds and registers the sigil from the prefix, rulebook name,
            // description, behaviour type and icon, and returns its AbilityInfo. SplitPascalCase
            // leaves a single word such as "Soulgate" unchanged. SetActivated marks it as a sigil
            // the player triggers, and the Grimora category keyed "ElectricChairLevel1" is added
            // after the Part 1 defaults.
            AbilityInfo abilityInfo = AbilityManager.New(
                PluginPrefix,
                StringExtensions.SplitPascalCase("Soulgate"),
                "Pay 1 Bone to gain 1 temporary Energy.",
                typeof(ActivatedBonesToEnergy),
                Asset.LoadIcon("Soulgate")
                ).SetDefaultPart1Ability().SetActivated().AddMetaCategories(GuidManager.GetEnumValue<AbilityMetaCategory>("arackulele.inscryption.grimoramod", "ElectricChairLevel1"));
            // Power levels here run from -2 for Decay, SelfScaleDamage and Torpid up to 5 for
            // CalamityEffusion, HaunterLinger, LatchDiggerPrime, RelentlessRevenant and
            // SoothingMeadows.
            abilityInfo.powerLevel = 2;
            // Keeps the id the API assigned in the behaviour class's static field. Card methods
            // read these fields, which is why Awake runs LoadAbility before LoadCard.
            ActivatedBonesToEnergy.ability = abilityInfo.ability;
        }
        public void Add_Ability_ActivatedEnergyRevive()
        {
            // Activated like Soulgate, but tagged for electric chair level 3 with power 4. Only
            // NekrosPrime carries it.
            AbilityInfo abilityInfo = AbilityManager.New(
                PluginPrefix,
                StringExtensions.SplitPascalCase("Evocation"),
                "Pay 3 Energy to return the oldest non-Brittle allied creature from the graveyard to your hand.",
                typeof(ActivatedEnergyRevive),
                Asset.LoadIcon("Evocation")
                ).SetDefaultPart1Ability().SetActivated().AddMetaCategories(GuidManager.GetEnumValue<AbilityMetaCategory>("arackulele.inscryption.grimoramod", "ElectricChairLevel3"));
            abilityInfo.powerLevel = 4;
            ActivatedEnergyRevive.ability = abilityInfo.ability;
        }
        public void Add_Ability_CalamityEffusion()
        {
            // SplitPascalCase turns "CalamityEffusion" into the rulebook name "Calamity Effusion".
            // InochiDark is the one card that carries it, next to the InochiCalamity curse.
            AbilityInfo abilityInfo = AbilityManager.New(
                PluginPrefix,
                StringExtensions.SplitPascalCase("CalamityEffusion"),
                "When [creature] perishes, all creatures on the board take 1 damage.",
                typeof(CalamityEffusion),
                Asset.LoadIcon("CalamityEffusion")
                ).SetDefaultPart1Ability().AddMetaCategories(GuidManager.GetEnumValue<AbilityMetaCategory>("arackulele.inscryption.grimoramod", "ElectricChairLevel3"));
            abilityInfo.powerLevel = 5;
            CalamityEffusion.ability = abilityInfo.ability;
        }
        public void Add_Ability_ComfortAura()
        {
            // A passive sigil tagged for level 3; the Ralsei card ("Dark Prince") is its only
            // carrier.
            AbilityInfo abilityInfo = AbilityManager.New(
                PluginPrefix,
                StringExtensions.SplitPascalCase("ComfortAura"),
                "Creatures adjacent to [creature] gain 1 max health, and heal 1 health at the end of the owner's turn.",
                typeof(ComfortAura),
                Asset.LoadIcon("ComfortAura")
                ).SetDefaultPart1Ability().AddMetaCategories(GuidManager.GetEnumValue<AbilityMetaCategory>("arackulele.inscryption.grimoramod", "ElectricChairLevel3"));
            abilityInfo.powerLevel = 4;
            ComfortAura.ability = abilityInfo.ability;
        }
        public void Add_Ability_CorpseParty()
        {
            // Tagged for level 1 with power 2; Nekros carries it alone.
            AbilityInfo abilityInfo = AbilityManager.New(
                PluginPrefix,
                StringExtensions.SplitPascalCase("CorpseParty"),
                "When a non-brittle allied creature is killed, a Zombie enters your hand. A Zombie is defined as: 1 Power, 1 Health.",
                typeof(CorpseParty),
                Asset.LoadIcon("CorpseParty")
                ).SetDefaultPart1Ability().AddMetaCategories(GuidManager.GetEnumValue<AbilityMetaCategory>("arackulele.inscryption.grimoramod", "ElectricChairLevel1"));
            abilityInfo.powerLevel = 2;
            CorpseParty.ability = abilityInfo.ability;
        }
        public void Add_Ability_DeathKnock()
        {
            // Sans carries this together with Torpid.
            AbilityInfo abilityInfo = AbilityManager.New(
                PluginPrefix,
                StringExtensions.SplitPascalCase("DeathKnock"),
                "When [creature] is killed, it strikes back then perishes.",
                typeof(DeathKnock),
                Asset.LoadIcon("DeathKnock")
                ).SetDefaultPart1Ability().AddMetaCategories(GuidManager.GetEnumValue<AbilityMetaCategory>("arackulele.inscryption.grimoramod", "ElectricChairLevel2"));
            abilityInfo.powerLevel = 2;
            DeathKnock.ability = abilityInfo.ability;
        }
        public void Add_Ability_DeathMetal() {
            // Uses the base game's LatchExplodeOnDeath icon, loaded by ability name through
            // AbilitiesUtil, instead of an Asset texture. Flembones carries it.
            AbilityInfo abilityInfo = AbilityManager.New(
                PluginPrefix,
                StringExtensions.SplitPascalCase("DeathMetal"),
                "When [creature] is played, adjacent creatures and opposing creatures to the left, right, and center of it take 1 damage. It gains 1 Power for each affected creature.",
                typeof(DeathMetal),
                AbilitiesUtil.LoadAbilityIcon(Ability.LatchExplodeOnDeath.ToString(), false)
                ).SetDefaultPart1Ability().AddMetaCategories(GuidManager.GetEnumValue<AbilityMetaCategory>("arackulele.inscryption.grimoramod", "ElectricChairLevel3"));
            abilityInfo.powerLevel = 4;
            DeathMetal.ability = abilityInfo.ability;
        }
        public void Add_Ability_Decay()
        {
            // Borrows the base SkeletonStrafe icon and gets no Grimora electric chair tag.
            // Anorexia and RalviVex carry it.
            AbilityInfo abilityInfo = AbilityManager.New(
                PluginPrefix,
                StringExtensions.SplitPascalCase("Decay"),
                "[creature] loses 1 power and health after each turn on the board.",
                typeof(Decay),
                AbilitiesUtil.LoadAbilityIcon(Ability.SkeletonStrafe.ToString(), false)
                ).SetDefaultPart1Ability();
            // A negative level marks a drawback sigil; -2 is the lowest level used in this class.
            abilityInfo.powerLevel = -2;
            Decay.ability = abilityInfo.ability;
        }
        public void Add_Ability_Defiler()
        {
            // Uses the base ActivatedSacrificeDrawCards icon and has no Grimora tag; Skelephone
            // pairs it with TutorDead.
            AbilityInfo abilityInfo = AbilityManager.New(
                PluginPrefix,
                StringExtensions.SplitPascalCase("Defiler"),
                "When [creature] perishes, draw a card then choose one to discard from your hand.",
                typeof(Defiler),
                AbilitiesUtil.LoadAbilityIcon(Ability.ActivatedSacrificeDrawCards.ToString(), false)
                ).SetDefaultPart1Ability();
            abilityInfo.powerLevel = -1;
            Defiler.ability = abilityInfo.ability;
        }
        public void Add_Ability_DrawCopyDelay()
        {
            // The rulebook name "Encroachment" is passed as a literal instead of being split from
            // a class name; OdiousMass carries this sigil.
            AbilityInfo abilityInfo = AbilityManager.New(
                PluginPrefix,
                "Encroachment",
                "[creature] creates a copy of it in your hand after 2 turns on the board.",
                typeof(DrawCopyDelay), 
                Asset.LoadIcon("DrawCopyDelay")
                ).SetDefaultPart1Ability().AddMetaCategories(GuidManager.GetEnumValue<AbilityMetaCategory>("arackulele.inscryption.grimoramod", "ElectricChairLevel1"));
            abilityInfo.powerLevel = 2;
            DrawCopyDelay.ability = abilityInfo.ability;
        }
        public void Add_Ability_DrawCopySkeleton()
        {
            // Also uses a literal rulebook name, "Skeletonize". The PrometheusFlame card (built in
            // Add_Card_Gregor) and FulmineSkull carry it.
            AbilityInfo abilityInfo = AbilityManager.New(
                PluginPrefix,
                "Skeletonize",
                "When [creature] perishes, a Skeleton with its old sigils enters your hand. A Skeleton is defined as: 1 Power, 1 Health, Brittle.",
                typeof(DrawCopySkeleton), 
                Asset.LoadIcon("DrawCopySkeleton")
                ).SetDefaultPart1Ability().AddMetaCategories(GuidManager.GetEnumValue<AbilityMetaCategory>("arackulele.inscryption.grimoramod", "ElectricChairLevel1"));
            abilityInfo.powerLevel = 2;
            DrawCopySkeleton.ability = abilityInfo.ability;
        }
        public void Add_Ability_ExplodingCorpse()
        {
            // Uses the base ExplodeOnDeath icon. Its text names Guts cards, which Add_Card_Guts
            // registers as terrain. TheBloated carries it.
            AbilityInfo abilityInfo = AbilityManager.New(
                PluginPrefix, 
                StringExtensions.SplitPascalCase("ExplodingCorpse"),
                "When [creature] perishes by combat, all empty spaces on the board are filled with a Guts card.",
                typeof(ExplodingCorpse),
                AbilitiesUtil.LoadAbilityIcon(Ability.ExplodeOnDeath.ToString(), false)
                ).SetDefaultPart1Ability().AddMetaCategories(GuidManager.GetEnumValue<AbilityMetaCategory>("arackulele.inscryption.grimoramod", "ElectricChairLevel2"));
            abilityInfo.powerLevel = 2;
            ExplodingCorpse.ability = abilityInfo.ability;
        }
        public void Add_Ability_Exciseman()
        {
            // Tagged for level 3 with power 4; only the Exorcist card carries it.
            AbilityInfo abilityInfo = AbilityManager.New(
                PluginPrefix,
                StringExtensions.SplitPascalCase("Exciseman"),
                "When [creature] is played, Bones equal to the cost of the opposing creature are granted to the player, up to 12.",
                typeof(Exciseman),
                Asset.LoadIcon("Exciseman")
                ).SetDefaultPart1Ability().AddMetaCategories(GuidManager.GetEnumValue<AbilityMetaCategory>("arackulele.inscryption.grimoramod", "ElectricChairLevel3"));
            abilityInfo.powerLevel = 4;
            Exciseman.ability = abilityInfo.ability;
        }
        public void Add_Ability_GrudgeCollector()
        {
            // UndeadVillage carries this sigil alone.
            AbilityInfo abilityInfo = AbilityManager.New(
                PluginPrefix,
                StringExtensions.SplitPascalCase("GrudgeCollector"),
                "When [creature] is on the board, it gains 1 power for every 2 times allied creatures take damage.",
                typeof(GrudgeCollector),
                Asset.LoadIcon("GrudgeCollector")
                ).SetDefaultPart1Ability().AddMetaCategories(GuidManager.GetEnumValue<AbilityMetaCategory>("arackulele.inscryption.grimoramod", "ElectricChairLevel2"));
            abilityInfo.powerLevel = 2;
            GrudgeCollector.ability = abilityInfo.ability;
        }
        public void Add_Ability_HaunterLinger()
        {
            // The GanCeann card, built in Add_Card_P03, is its only carrier.
            AbilityInfo abilityInfo = AbilityManager.New(
                PluginPrefix,
                StringExtensions.SplitPascalCase("HaunterLinger"),
                "When [creature] perishes, it leaves all its sigils in the space where it dies. The first creature played in this space gains all the old sigils.",
                typeof(HaunterLinger),
                Asset.LoadIcon("HaunterLinger")
                ).SetDefaultPart1Ability().AddMetaCategories(GuidManager.GetEnumValue<AbilityMetaCategory>("arackulele.inscryption.grimoramod", "ElectricChairLevel3"));
            abilityInfo.powerLevel = 5;
            HaunterLinger.ability = abilityInfo.ability;
        }
        public void Add_Ability_Ignition()
        {
            // Power 0 but still tagged for level 3. Combustor carries it, and the LatchIgnition
            // text names it as the sigil it hands on.
            AbilityInfo abilityInfo = AbilityManager.New(
                PluginPrefix,
                StringExtensions.SplitPascalCase("Ignition"),
                "[creature] gains 1 power at the cost of 1 health after each turn on the board.",
                typeof(Ignition),
                Asset.LoadIcon("Ignition")
                ).SetDefaultPart1Ability().AddMetaCategories(GuidManager.GetEnumValue<AbilityMetaCategory>("arackulele.inscryption.grimoramod", "ElectricChairLevel3"));
            abilityInfo.powerLevel = 0;
            Ignition.ability = abilityInfo.ability;
        }
        /// <summary>
        /// This method is private, but its name starts with "Add_Ability" and
        /// AccessTools.GetDeclaredMethods also returns non-public methods, so LoadAbility runs it.
        /// Both the card icon and the pixel icon are base-game textures fetched from ResourceBank
        /// by path.
        /// </summary>
        private void Add_Ability_Icon_BellAttack() {
            StatIconInfo statIconInfo = StatIconManager.New(
                PluginPrefix,
                "Chime Power",
                "The value represented by this sigil will be equal to the number of Bell cards on the board.",
                typeof(BellAttack)
                ).SetDefaultPart1Ability().SetIcon(ResourceBank.Get<Texture2D>("Art/Cards/AbilityIcons/ability_createbells")
                ).SetPixelIcon(ResourceBank.Get<Texture2D>("Art/GBC/Cards/PixelAbilityIcons/pixelability_conduitbuffattack"));
            // With attack only, the icon's value stands in for the card's Power, while Health
            // stays the printed number.
            statIconInfo.appliesToAttack = true;
            statIconInfo.appliesToHealth = false;
            // StatIconManager.Add returns an object whose Id is stored on BellAttack; BellBlocker
            // passes that id to SetStatIcon, so this must run before the card methods.
            BellAttack.icon = StatIconManager.Add(PluginPrefix, statIconInfo, typeof(BellAttack)).Id;
        }
        /// <summary>
        /// Same pattern as the bell icon, with base Bone Digger art; SpadeWarrior reads the stored
        /// DiggerAttack.icon.
        /// </summary>
        private void Add_Ability_Icon_DiggerAttack() {
            StatIconInfo statIconInfo = StatIconManager.New(
                PluginPrefix,
                "Digger Power",
                "The value represented by this sigil will be equal to the number of Digger sigils on the board.",
                typeof(DiggerAttack)
                ).SetDefaultPart1Ability().SetIcon(ResourceBank.Get<Texture2D>("Art/Cards/AbilityIcons/ability_bonedigger")
                ).SetPixelIcon(ResourceBank.Get<Texture2D>("Art/GBC/Cards/PixelAbilityIcons/pixelability_bonedigger"));
            statIconInfo.appliesToAttack = true;
            statIconInfo.appliesToHealth = false;
            DiggerAttack.icon = StatIconManager.Add(PluginPrefix, statIconInfo, typeof(DiggerAttack)).Id;
        }
        public void Add_Ability_LatchDigger()
        {
            // Shares the "LatchDigger" icon texture with the primed version below. Undertaker
            // carries it.
            AbilityInfo abilityInfo = AbilityManager.New(
                PluginPrefix,
                "Digger Latch",
                "At the end of the owner's turn, [creature] will generate 1 Bone. When it perishes, its owner chooses a creature to gain the Bone Digger sigil.",
                typeof(LatchDigger),
                Asset.LoadIcon("LatchDigger")
                ).SetDefaultPart1Ability().AddMetaCategories(GuidManager.GetEnumValue<AbilityMetaCategory>("arackulele.inscryption.grimoramod", "ElectricChairLevel1"));
            abilityInfo.powerLevel = 3;
            LatchDigger.ability = abilityInfo.ability;
        }
        public void Add_Ability_LatchDiggerPrime()
        {
            // Same icon as Digger Latch but with power 5 and no Grimora tag. SpadeWarrior carries
            // it together with the DiggerAttack stat icon.
            AbilityInfo abilityInfo = AbilityManager.New(
                PluginPrefix,
                "Primed Digger Latch",
                "At the end of the owner's turn, [creature] will generate 1 Bone. When it perishes, its owner chooses a creature to gain this sigil.",
                typeof(LatchDiggerPrime),
                Asset.LoadIcon("LatchDigger")
                ).SetDefaultPart1Ability();
            abilityInfo.powerLevel = 5;
            LatchDiggerPrime.ability = abilityInfo.ability;
        }
        public void Add_Ability_LatchGrimoraRandom()
        {
            // Registers the LatchGrimoraRandomPrime behaviour under the rulebook name "Skull
            // Storm"; FulurOssa is its carrier.
            AbilityInfo abilityInfo = AbilityManager.New(
                PluginPrefix,
                "Skull Storm",
                "At the end of the owner's turn, this sigil is replaced with another sigil at random. When it perishes, its owner chooses a creature to gain this sigil.",
                typeof(LatchGrimoraRandomPrime),
                Asset.LoadIcon("LatchGrimoraRandomPrime")
                ).SetDefaultPart1Ability().AddMetaCategories(GuidManager.GetEnumValue<AbilityMetaCategory>("arackulele.inscryption.grimoramod", "ElectricChairLevel3"));
            abilityInfo.powerLevel = 4;
            LatchGrimoraRandomPrime.ability = abilityInfo.ability;
        }
        public void Add_Ability_LatchIgnition()
        {
            // Rulebook name "Ignite" for the LatchIgnition behaviour; UndeadCivilian carries it.
            AbilityInfo abilityInfo = AbilityManager.New(
                PluginPrefix,
                "Ignite",
                "When [creature] perishes, its owner chooses a creature to gain the Ignition sigil.",
                typeof(LatchIgnition),
                Asset.LoadIcon("LatchIgnition")
                ).SetDefaultPart1Ability().AddMetaCategories(GuidManager.GetEnumValue<AbilityMetaCategory>("arackulele.inscryption.grimoramod", "ElectricChairLevel2"));
            abilityInfo.powerLevel = 1;
            LatchIgnition.ability = abilityInfo.ability;
        }
        public void Add_Ability_MacabreBonePulse()
        {
            // A drawback level of -1 with no Grimora tag; WhistleWind is the one card that carries
            // it.
            AbilityInfo abilityInfo = AbilityManager.New(
                PluginPrefix,
                StringExtensions.SplitPascalCase("MacabreBonePulse"),
                "When [creature] is played, it perishes immediately after dropping Bones equal to double the amount of allied creatures on the board.",
                typeof(MacabreBonePulse),
                Asset.LoadIcon("MacabreBonePulse")
                ).SetDefaultPart1Ability();
            abilityInfo.powerLevel = -1;
            MacabreBonePulse.ability = abilityInfo.ability;
        }
        public void Add_Ability_Maternal()
        {
            // Borrows the base Submerge icon; Amami pairs it with the base PreventAttack sigil.
            AbilityInfo abilityInfo = AbilityManager.New(
                PluginPrefix,
                "Maternal",
                "Creatures adjacent to [creature] are inscrybed by Waterborne.",
                typeof(Maternal),
                AbilitiesUtil.LoadAbilityIcon(Ability.Submerge.ToString(), false)
                ).SetDefaultPart1Ability().AddMetaCategories(GuidManager.GetEnumValue<AbilityMetaCategory>("arackulele.inscryption.grimoramod", "ElectricChairLevel2"));
            abilityInfo.powerLevel = 3;
            Maternal.ability = abilityInfo.ability;
        }
        public void Add_Ability_PartingStroke()
        {
            // AnneBean carries this sigil alone.
            AbilityInfo abilityInfo = AbilityManager.New(
                PluginPrefix, 
                StringExtensions.SplitPascalCase("PartingStroke"),
                "When non-brittle allied creatures are killed, their owner chooses a creature to remove all of its sigils.",
                typeof(PartingStroke), 
                Asset.LoadIcon("PartingStroke")
                ).SetDefaultPart1Ability().AddMetaCategories(GuidManager.GetEnumValue<AbilityMetaCategory>("arackulele.inscryption.grimoramod", "ElectricChairLevel3"));
            abilityInfo.powerLevel = 4;
            PartingStroke.ability = abilityInfo.ability;
        }
        public void Add_Ability_Recursive()
        {
            // RalviVex carries this sigil together with Decay.
            AbilityInfo abilityInfo = AbilityManager.New(
                PluginPrefix, 
                "Recursive",
                "When [creature] perishes, it returns to the top of your deck.",
                typeof(Recursive),
                Asset.LoadIcon("Recursive")
                ).SetDefaultPart1Ability().AddMetaCategories(GuidManager.GetEnumValue<AbilityMetaCategory>("arackulele.inscryption.grimoramod", "ElectricChairLevel2"));
            abilityInfo.powerLevel = 2;
            Recursive.ability = abilityInfo.ability;
        }
        public void Add_Ability_RelentlessRevenant()
        {
            // RevenantEldritch pairs it with the base BuffEnemy sigil.
            AbilityInfo abilityInfo = AbilityManager.New(
                PluginPrefix,
                StringExtensions.SplitPascalCase("RelentlessRevenant"),
                "At the start of the owner's turn, creatures adjacent to [creature] transform into a Revenant. A Revenant is defined as: 3 Power, 1 Health, Brittle.",
                typeof(RelentlessRevenant),
                Asset.LoadIcon("RelentlessRevenant")
                ).SetDefaultPart1Ability().AddMetaCategories(GuidManager.GetEnumValue<AbilityMetaCategory>("arackulele.inscryption.grimoramod", "ElectricChairLevel3"));
            abilityInfo.powerLevel = 5;
            RelentlessRevenant.ability = abilityInfo.ability;
        }
        public void Add_Ability_SelfScaleDamage()
        {
            // Rulebook name "Bad Omen" with the base Sniper icon. Harbinger carries it, and the
            // BadOmen starter decks are built mostly from Harbinger copies.
            AbilityInfo abilityInfo = AbilityManager.New(
                PluginPrefix,
                "Bad Omen",
                "When the bell rings, [creature] will place a weight on the owner's scale.",
                typeof(SelfScaleDamage),
                AbilitiesUtil.LoadAbilityIcon(Ability.Sniper.ToString(), false)
                ).SetDefaultPart1Ability();
            abilityInfo.powerLevel = -2;
            SelfScaleDamage.ability = abilityInfo.ability;
        }
        public void Add_Ability_SoothingMeadows()
        {
            // InochiRare carries this sigil alongside the InochiCalamity curse.
            AbilityInfo abilityInfo = AbilityManager.New(
                PluginPrefix, 
                StringExtensions.SplitPascalCase("SoothingMeadows"),
                "At the start of the owner's turn, all creatures on the board gain 1 life.",
                typeof(SoothingMeadows),
                Asset.LoadIcon("SoothingMeadows")
                ).SetDefaultPart1Ability().AddMetaCategories(GuidManager.GetEnumValue<AbilityMetaCategory>("arackulele.inscryption.grimoramod", "ElectricChairLevel3"));
            abilityInfo.powerLevel = 5;
            SoothingMeadows.ability = abilityInfo.ability;
        }
        public void Add_Ability_SplittingCorpse()
        {
            // Its text names Dysmorphia cards, which Add_Card_DysmorphiaLeft and
            // Add_Card_DysmorphiaRight register as terrain. Anorexia carries it.
            AbilityInfo abilityInfo = AbilityManager.New(
                PluginPrefix,
                StringExtensions.SplitPascalCase("SplittingCorpse"),
                "When [creature] is killed, fill adjacent empty spaces with Dysmorphia cards.",
                typeof(SplittingCorpse),
                Asset.LoadIcon("SplittingCorpse")
                ).SetDefaultPart1Ability().AddMetaCategories(GuidManager.GetEnumValue<AbilityMetaCategory>("arackulele.inscryption.grimoramod", "ElectricChairLevel2"));
            abilityInfo.powerLevel = 3;
            SplittingCorpse.ability = abilityInfo.ability;
        }
        public void Add_Ability_Torpid()
        {
            // Sans carries this drawback sigil.
            AbilityInfo abilityInfo = AbilityManager.New(
                PluginPrefix,
                StringExtensions.SplitPascalCase("Torpid"),
                "[creature] cannot attack normally.",
                typeof(Torpid),
                Asset.LoadIcon("Torpid")
                ).SetDefaultPart1Ability();
            abilityInfo.powerLevel = -2;
            Torpid.ability = abilityInfo.ability;
        }
        public void Add_Ability_TutorDead()
        {
            // Rulebook name "Grim Epitaph"; Skelephone carries it.
            AbilityInfo abilityInfo = AbilityManager.New(
                PluginPrefix,
                "Grim Epitaph",
                "When [creature] is played, you may choose a card that has already been put to rest, to bring back to your hand.",
                typeof(TutorDead), 
                Asset.LoadIcon("TutorDead")
                ).SetDefaultPart1Ability().AddMetaCategories(GuidManager.GetEnumValue<AbilityMetaCategory>("arackulele.inscryption.grimoramod", "ElectricChairLevel3"));
            abilityInfo.powerLevel = 4;
            TutorDead.ability = abilityInfo.ability;
        }
        private void Add_Blood_Card_Goblin()
        {
            var Goblin = CardManager.New(RevenantMod.PluginPrefix, "Goblin", "Goblin", 2, 1, "A loyal barbaric beast, a fine addition to your army.").SetCost(1, 0, 0);
            Goblin.SetPortrait(Asset.LoadTexture("Goblin.png"));
            Goblin.SetEmissivePortrait(Asset.LoadTexture("Goblin_emission.png"));
        }
        private void Add_Blood_Card_Yaramayawho()
        {
            var Yaramayawho = CardManager.New(RevenantMod.PluginPrefix, "Yaramayawho", "Yaramayawho", 2, 1, "This one can never seem to finish it's meals...").SetCost(2, 0, 0);
            Yaramayawho.SetPortrait(Asset.LoadTexture("Yaramayawho.png"));
            Yaramayawho.SetEmissivePortrait(Asset.LoadTexture("Yaramayawho_emission.png"));
            Yaramayawho.AddAbilities(Ability.GainAttackOnKill, Ability.GuardDog);
        }
        private void Add_Blood_Card_Bigfoot()
        {
            var Bigfoot = CardManager.New(RevenantMod.PluginPrefix, "Bigfoot", "Bigfoot", 4, 6, "a mysterious creature lurking the forests, only few have claimed to see one.").AddAppearances(CardAppearanceBehaviour.Appearance.GoldEmission).SetCost(4, 0, 0);
            Bigfoot.SetPortrait(Asset.LoadTexture("Bigfoot.png"));
            Bigfoot.SetEmissivePortrait(Asset.LoadTexture("Bigfoot_emission.png"));
            Bigfoot.AddAbilities(Ability.DoubleStrike);
        }

        private void Add_Card_Orochimitama()
        {
            // Made rare instead of using the Part 1 defaults, and costs 2 Blood (SetCost takes
            // Blood, Bones, Energy in that order). GrimoraChoice is its only meta category, so no
            // region lists it.
            CardInfo Orochimitama = CardManager.New(RevenantMod.PluginPrefix, "Orochimitama", "Orochimitama", 2, 2, "Oh... He is not supposed to be here...").SetRare().SetCardTemple(RevenantMod.CardTemple).SetCost(2, 0, 0);
            Orochimitama.SetPortrait(Asset.LoadPortrait("Orochimitama"));
            Orochimitama.SetEmissivePortrait(Asset.LoadEmission("Orochimitama"));
            Orochimitama.AddTraits(new Trait[]{ Trait.Uncuttable });
            Orochimitama.AddAbilities(Ability.SplitStrike, Ability.Tutor);
            Orochimitama.AddMetaCategories(GrimoraChoice);
            // List.Remove leaves the appearance list unchanged if GoldEmission is not in it.
            Orochimitama.appearanceBehaviour.Remove(CardAppearanceBehaviour.Appearance.GoldEmission);
            // Sets the field directly; this has the same result as the SetOnePerDeck(true) call
            // that other cards chain.
            Orochimitama.onePerDeck = true;
        }
        private void Add_Blood_Card_Vila()
        {
            var Vila = CardManager.New(RevenantMod.PluginPrefix, "Vila", "Vila", 0, 1, "Love at first sight, at least that's what it wants you to think.").SetCost(1, 0, 0);
            Vila.SetPortrait(Asset.LoadTexture("Vila.png"));
            Vila.AddAppearances(CardAppearanceBehaviour.Appearance.GoldEmission);
            Vila.SetEmissivePortrait(Asset.LoadTexture("Vila_emission.png"));
            Vila.AddAbilities(Ignition.ability);
        }

        private void Add_Blood_Card_ZTestCard()
        {
            CardInfo ZTestCard = CardManager.New(RevenantMod.PluginPrefix, "ZTestCard", "Test Limbs", 0, 99, "Those parts used to belong to someone, or now some thing...(Test)").SetCost(1, 0, 0);
            ZTestCard.SetPortrait(Asset.LoadTexture("portrait_limbs.png"));
            ZTestCard.SetEmissivePortrait(Asset.LoadTexture("portrait_limbs_emission.png"));
            ZTestCard.AddAppearances(CardAppearanceBehaviour.Appearance.GoldEmission);
            ZTestCard.AddAbilities(LatchDiggerPrime.ability, TutorDead.ability, Decay.ability);
            ZTestCard.SetStatIcon(DiggerAttack.icon);
            ZTestCard.SetEvolve("Sniper", 1);
            ZTestCard.SetIceCube("RevenantMod_Reanimated");
        }
		private void Add_Card_Allip()
		{
	        // CardManager.New takes prefix, internal name, display name, Power, Health and flavour
	        // text, so Allip is 2 Power and 1 Health. SetDefaultPart1Card adds the base choice and
	        // trader meta categories before the temple is set.
	        CardInfo Allip = CardManager.New(RevenantMod.PluginPrefix, "Allip", StringExtensions.SplitPascalCase("Allip"), 2, 1, "The remnants of the insane! You never know what story lies behind that face, but it's sure to be filled with fervor.").SetDefaultPart1Card().SetCardTemple(RevenantMod.CardTemple);
	        Allip.SetPortrait(Asset.LoadPortrait("Allip"));
	        Allip.AddTribes(Tribe.Bird);
	        Allip.SetEmissivePortrait(Asset.LoadEmission("Allip"));
	        // The values map to Blood, Bones and Energy, so (0, 0, 6) costs 6 Energy and nothing
	        // else.
	        Allip.SetCost(0, 0, 6);
            Allip.AddAbilities(Ability.SubmergeSquid, Ability.Brittle);
			// Apart from GrimoraChoice, Allip appears only in the undead region pool.
			Allip.AddMetaCategories(GrimoraChoice, UndeadRegion);
        }
        private void Add_Card_Amami()
        {
			// The display name "Amami Rabbit" is separate from the id, which the API turns into
			// "RevenantMod_Amami".
			CardInfo Amami = CardManager.New(RevenantMod.PluginPrefix, "Amami", "Amami Rabbit", 0, 1, "Hiding their young in holes, they wish for their best safety.").SetDefaultPart1Card().SetCardTemple(RevenantMod.CardTemple);
			Amami.SetPortrait(Asset.LoadPortrait("Amami"));
			Amami.AddTribes(Tribe.Bird);
			Amami.SetEmissivePortrait(Asset.LoadEmission("Amami"));
			Amami.SetCost(0, 0, 3);
            // Mixes a registered sigil id with a base Ability value; Maternal.ability only holds a
            // real id after LoadAbility has run.
            Amami.AddAbilities(Maternal.ability, Ability.PreventAttack);
			Amami.AddMetaCategories(GrimoraChoice, NatureRegion);
        }
        private void Add_Card_Anorexia()
        {
			// A 1/3 card costing 3 Energy, carrying two of this mod's sigils and listed in both
			// the undead and nature regions.
			CardInfo Anorexia = CardManager.New(RevenantMod.PluginPrefix, "Anorexia", StringExtensions.SplitPascalCase("Anorexia"), 1, 3, "Overflowing you with self loathing, you never know what form it may take on next.").SetDefaultPart1Card().SetCardTemple(RevenantMod.CardTemple);
			Anorexia.SetPortrait(Asset.LoadPortrait("Anorexia"));
			Anorexia.AddTribes(Tribe.Canine);
			Anorexia.SetEmissivePortrait(Asset.LoadEmission("Anorexia"));
			Anorexia.SetCost(0, 0, 3);
            Anorexia.AddAbilities(SplittingCorpse.ability, Decay.ability);
			Anorexia.AddMetaCategories(GrimoraChoice, UndeadRegion, NatureRegion);
        }
        private void Add_Card_BrainJar()
        {
	        CardInfo BrainJar = CardManager.New(RevenantMod.PluginPrefix, "BrainJar", StringExtensions.SplitPascalCase("BrainJar"), 0, 1, "One shudders to imagine what inhuman thoughts lie inside that jar...").SetDefaultPart1Card().SetCardTemple(RevenantMod.CardTemple);
	        BrainJar.SetPortrait(Asset.LoadPortrait("BrainJar"));
	        BrainJar.AddTribes(Tribe.Canine);
	        BrainJar.SetEmissivePortrait(Asset.LoadEmission("BrainJar"));
	        BrainJar.SetCost(0, 0, 3);
            BrainJar.AddAbilities(Ability.DrawRandomCardOnDeath, Ability.Brittle);
	        // Adds the base Gem trait on top of Brittle and the draw-on-death sigil.
	        BrainJar.AddTraits(Trait.Gem);
			BrainJar.AddMetaCategories(GrimoraChoice, WizardRegion, TechRegion, NeutralRegion);
        }
        private void Add_Card_Combustor()
        {
			// Power 0, Health 5, costing 4 Bones.
			CardInfo Combustor = CardManager.New(RevenantMod.PluginPrefix, "Combustor", StringExtensions.SplitPascalCase("Combustor"), 0, 5, "Oh dear, what a fall from such a stimulatingly high status, now all that's left is a metal carcass, and the last of that watchful substance...").SetDefaultPart1Card().SetCardTemple(RevenantMod.CardTemple);
			Combustor.SetPortrait(Asset.LoadPortrait("Combustor"));
			Combustor.AddTribes(Tribe.Insect);
			Combustor.SetEmissivePortrait(Asset.LoadEmission("Combustor"));
			Combustor.SetCost(0, 4, 0);
            Combustor.AddAbilities(Ignition.ability);
            // Attaches TorsavexRitual.Ritual as a special triggered ability; it is read from that
            // class in the same way as the sigil ids.
            Combustor.AddSpecialAbilities(TorsavexRitual.Ritual);
			Combustor.AddMetaCategories(GrimoraChoice, WizardRegion, NeutralRegion);
        }
        private void Add_Card_DeadStoat()
        {
			CardInfo DeadStoat = CardManager.New(RevenantMod.PluginPrefix, "DeadStoat", "Misplayed Stoat", 1, 3, "A decaying Stoat whose oh-so perfect strategies failed him tremendously.").SetDefaultPart1Card().SetCardTemple(RevenantMod.CardTemple);
			DeadStoat.SetPortrait(Asset.LoadPortrait("DeadStoat"));
			DeadStoat.AddTribes(Tribe.Reptile);
			DeadStoat.SetEmissivePortrait(Asset.LoadEmission("DeadStoat"));
			DeadStoat.SetCost(0, 0, 6);
            DeadStoat.AddAbilities(Ability.BeesOnHit);
	        // The base Giant trait is added to a 1/3 card costing 6 Energy.
	        DeadStoat.AddTraits(Trait.Giant);
			DeadStoat.AddMetaCategories(GrimoraChoice, TechRegion, NatureRegion);
        }
        private void Add_Card_DrBones()
        {
			CardInfo DrBones = CardManager.New(RevenantMod.PluginPrefix, "DrBones", "Dr.Bones", 2, 4, "Whatever doesn't kill you simply makes you, harder.").SetDefaultPart1Card().SetCardTemple(RevenantMod.CardTemple);
			DrBones.SetPortrait(Asset.LoadPortrait("DrBones"));
			DrBones.AddTribes(Tribe.Reptile);
			DrBones.SetEmissivePortrait(Asset.LoadEmission("DrBones"));
			// Costs 8 Bones, the largest single Bones cost among these cards.
			DrBones.SetCost(0, 8, 0);
            DrBones.AddAbilities(Ability.StrafeSwap, Ability.TriStrike);
			DrBones.AddMetaCategories(GrimoraChoice, UndeadRegion, WizardRegion);
        }
        private void Add_Card_Harbinger()
        {
			CardInfo Harbinger = CardManager.New(RevenantMod.PluginPrefix, "Harbinger", StringExtensions.SplitPascalCase("Harbinger"), 2, 2, "Ripper's little cousin.").SetDefaultPart1Card().SetCardTemple(RevenantMod.CardTemple);
			Harbinger.SetPortrait(Asset.LoadPortrait("Harbinger"));
			Harbinger.AddTribes(Tribe.Reptile);
			Harbinger.SetEmissivePortrait(Asset.LoadEmission("Harbinger"));
			Harbinger.SetCost(0, 0, 3);
            Harbinger.AddAbilities(SelfScaleDamage.ability);
			// Listed in three regions: undead, wizard and neutral.
			Harbinger.AddMetaCategories(GrimoraChoice, UndeadRegion, WizardRegion, NeutralRegion);
        }
        private void Add_Card_Hastur()
        {
	        CardInfo Hastur = CardManager.New(RevenantMod.PluginPrefix, "Hastur", StringExtensions.SplitPascalCase("Hastur"), 0, 3, "You never want to find yourself face to face with this one.").SetDefaultPart1Card().SetCardTemple(RevenantMod.CardTemple);
	        Hastur.SetPortrait(Asset.LoadPortrait("Hastur"));
	        Hastur.AddTribes(Tribe.Hooved);
	        Hastur.SetEmissivePortrait(Asset.LoadEmission("Hastur"));
	        Hastur.SetCost(0, 5, 0);
	        Hastur.AddAbilities(Ability.Sentry);
			// SetSpecialAbilities replaces the special ability list rather than appending to it.
			// The base CardsInHand trigger is paired with the stat icon of the same name, which is
			// why the printed Power is 0.
			Hastur.SetSpecialAbilities(SpecialTriggeredAbility.CardsInHand);
			Hastur.SetStatIcon(SpecialStatIcon.CardsInHand);
			Hastur.AddMetaCategories(GrimoraChoice, UndeadRegion, NatureRegion, WizardRegion);
		}
        private void Add_Card_Imp()
        {
			CardInfo Imp = CardManager.New(RevenantMod.PluginPrefix, "Imp", "Common Imp", 2, 1, "A tiny creature known for causing trouble and mayhem wherever it goes, with its mischievous grin and playful nature!").SetDefaultPart1Card().SetCardTemple(RevenantMod.CardTemple);
			Imp.SetPortrait(Asset.LoadPortrait("Imp"));
			Imp.AddTribes(Tribe.Hooved);
			Imp.SetEmissivePortrait(Asset.LoadEmission("Imp"));
			Imp.SetCost(0, 5, 0);
            // Pairs two base sigils; costs 5 Bones.
            Imp.AddAbilities(Ability.DebuffEnemy, Ability.SwapStats);
			Imp.AddMetaCategories(GrimoraChoice, WizardRegion, NatureRegion);
        }
        private void Add_Card_MoleDigger()
        {
			CardInfo MoleDigger = CardManager.New(RevenantMod.PluginPrefix, "MoleDigger", "Mole Digger", 0, 4, "The stalwart Mole... Digger? Whatever this is...").SetDefaultPart1Card().SetCardTemple(RevenantMod.CardTemple);
			MoleDigger.SetPortrait(Asset.LoadPortrait("MoleDigger"));
			MoleDigger.AddTribes(Tribe.Reptile);
			MoleDigger.SetEmissivePortrait(Asset.LoadEmission("MoleDigger"));
			MoleDigger.SetCost(0, 0, 3);
            MoleDigger.AddAbilities(Ability.BoneDigger, Ability.Reach);
	        // The base Structure trait goes on a 0/4 card that has BoneDigger and Reach.
	        MoleDigger.AddTraits(Trait.Structure);
			MoleDigger.AddMetaCategories(GrimoraChoice, UndeadRegion, NatureRegion);
        }
        private void Add_Card_Nekros()
        {
			CardInfo Nekros = CardManager.New(RevenantMod.PluginPrefix, "Nekros", StringExtensions.SplitPascalCase("Nekros"), 1, 2, "Nekros possesses the board, challenger. Death is his playground.").SetDefaultPart1Card().SetCardTemple(RevenantMod.CardTemple);
			Nekros.SetPortrait(Asset.LoadPortrait("Nekros"));
			Nekros.AddTribes(Tribe.Canine);
			Nekros.SetEmissivePortrait(Asset.LoadEmission("Nekros"));
			Nekros.SetCost(0, 4, 0);
            // The only card with CorpseParty.
            Nekros.AddAbilities(CorpseParty.ability);
			Nekros.AddMetaCategories(GrimoraChoice, UndeadRegion, NatureRegion, WizardRegion);
        }
        private void Add_Card_Nuckelavee()
        {
			var Nuckelavee = CardManager.New(RevenantMod.PluginPrefix, "Nuckelavee", StringExtensions.SplitPascalCase("Nuckelavee"), 1, 1, "The Administrator of its sea, you better hope it's breath doesn't taint your Thralls!").SetDefaultPart1Card().SetCardTemple(RevenantMod.CardTemple);
			Nuckelavee.SetPortrait(Asset.LoadPortrait("Nuckelavee"));
			Nuckelavee.AddTribes(Tribe.Hooved);
			Nuckelavee.SetEmissivePortrait(Asset.LoadEmission("Nuckelavee"));
			Nuckelavee.SetCost(0, 5, 0);
            // Costs 5 Bones for a 1/1 card with Deathtouch and Brittle.
            Nuckelavee.AddAbilities(Ability.Deathtouch, Ability.Brittle);
			Nuckelavee.AddMetaCategories(GrimoraChoice, UndeadRegion, WizardRegion);
        }
        private void Add_Card_OdiousMass()
        {
			var OdiousMass = CardManager.New(RevenantMod.PluginPrefix, "OdiousMass", StringExtensions.SplitPascalCase("OdiousMass"), 1, 1, "How unsightly.").SetDefaultPart1Card().SetCardTemple(RevenantMod.CardTemple);
			OdiousMass.SetPortrait(Asset.LoadPortrait("OdiousMass"));
			OdiousMass.AddTribes(Tribe.Canine);
			OdiousMass.SetEmissivePortrait(Asset.LoadEmission("OdiousMass"));
			OdiousMass.SetCost(0, 3, 0);
            // Costs 3 Bones; the only card with DrawCopyDelay.
            OdiousMass.AddAbilities(DrawCopyDelay.ability);
			OdiousMass.AddMetaCategories(GrimoraChoice, UndeadRegion, NatureRegion);
        }
        private void Add_Card_Gregor()
        {
	        // The local is named Gregor, but the card id and portraits use "PrometheusFlame", so
	        // decks refer to it as "RevenantMod_PrometheusFlame".
	        CardInfo Gregor = CardManager.New(RevenantMod.PluginPrefix, "PrometheusFlame", StringExtensions.SplitPascalCase("PrometheusFlame"), 2, 1, "This one is quite unique, the lingering spoils of a thief to benefit humanity! Fancy liver by chance?").SetDefaultPart1Card().SetCardTemple(RevenantMod.CardTemple);
	        Gregor.SetPortrait(Asset.LoadPortrait("PrometheusFlame"));
	        Gregor.AddTribes(Tribe.Bird);
	        Gregor.SetEmissivePortrait(Asset.LoadEmission("PrometheusFlame"));
	        Gregor.SetCost(0, 0, 6);
            // Picks the second sigil at registration time. If GrimoraModIsActive is true, it uses
            // the value the GUID manager gives the Grimora mod's "Random Ability" name; otherwise
            // it uses the base RandomAbility.
            Gregor.AddAbilities(DrawCopySkeleton.ability, GrimoraModHelpers.GrimoraModIsActive() ? GuidManager.GetEnumValue<Ability>("arackulele.inscryption.grimoramod", "Random Ability") : Ability.RandomAbility);
	        Gregor.AddMetaCategories(GrimoraChoice, WizardRegion, UndeadRegion);
        }
        private void Add_Card_Ralsei()
        {
			CardInfo Ralsei = CardManager.New(RevenantMod.PluginPrefix, "Ralsei", "Dark Prince", 0, 1, "The power of fluffy bois shines within you.").SetDefaultPart1Card().SetCardTemple(RevenantMod.CardTemple);
			Ralsei.SetPortrait(Asset.LoadPortrait("Ralsei"));
			Ralsei.AddTribes(Tribe.Hooved);
			Ralsei.SetEmissivePortrait(Asset.LoadEmission("Ralsei"));
			// Costs 4 Energy for a 0/1 card carrying ComfortAura.
			Ralsei.SetCost(0, 0, 4);
            Ralsei.AddAbilities(ComfortAura.ability);
			Ralsei.AddMetaCategories(GrimoraChoice, WizardRegion, NatureRegion);
        }
        private void Add_Card_Sans()
        {
			CardInfo Sans = CardManager.New(RevenantMod.PluginPrefix, "Sans", "Lazy Bones", 4, 4, "Hey kiddo!").SetDefaultPart1Card().SetCardTemple(RevenantMod.CardTemple);
			Sans.SetPortrait(Asset.LoadPortrait("Sans"));
			Sans.AddTribes(Tribe.Reptile);
			Sans.SetEmissivePortrait(Asset.LoadEmission("Sans"));
			// A 4/4 card for only 2 Bones; the Torpid drawback sits next to DeathKnock.
			Sans.SetCost(0, 2, 0);
            Sans.AddAbilities(Torpid.ability, DeathKnock.ability);
			Sans.AddMetaCategories(GrimoraChoice, WizardRegion, TechRegion);
        }
        private void Add_Card_Skelephone()
        {
			CardInfo Skelephone = CardManager.New(RevenantMod.PluginPrefix, "Skelephone", StringExtensions.SplitPascalCase("Skelephone"), 1, 1, "A way to communicate with the dead, for a price.").SetDefaultPart1Card().SetCardTemple(RevenantMod.CardTemple);
			Skelephone.SetPortrait(Asset.LoadPortrait("Skelephone"));
			Skelephone.AddTribes(Tribe.Insect);
			Skelephone.SetEmissivePortrait(Asset.LoadEmission("Skelephone"));
			Skelephone.SetCost(0, 0, 4);
            Skelephone.AddAbilities(TutorDead.ability, Defiler.ability);
			// Listed in the wizard and tech regions.
			Skelephone.AddMetaCategories(GrimoraChoice, WizardRegion, TechRegion);
        }
        private void Add_Card_Soulgate()
        {
	        CardInfo Soulgate = CardManager.New(RevenantMod.PluginPrefix, "Soulgate", StringExtensions.SplitPascalCase("Soulgate"), 0, 2, "The gate to the soul realme, can you afford the payment?").SetDefaultPart1Card().SetCardTemple(RevenantMod.CardTemple);
	        Soulgate.SetPortrait(Asset.LoadPortrait("Soulgate"));
	        Soulgate.AddTribes(Tribe.Bird);
	        Soulgate.SetEmissivePortrait(Asset.LoadEmission("Soulgate"));
	        // Costs 1 Energy. It is tagged for every region except nature.
	        Soulgate.SetCost(0, 0, 1);
            Soulgate.AddAbilities(ActivatedBonesToEnergy.ability);
			Soulgate.AddMetaCategories(GrimoraChoice, UndeadRegion, WizardRegion, TechRegion, NeutralRegion);
        }
    private void Add_Card_FrankHybrid()
    {
        CardInfo FrankHybrid = CardManager.New(RevenantMod.PluginPrefix, "SteinNFrank", "Stein & Frank", 2, 2, "BEST FRIENDS, FOREVER.").SetDefaultPart1Card().SetCardTemple(RevenantMod.CardTemple);
        FrankHybrid.SetPortrait(Asset.LoadPortrait("SteinNFrank"));
        FrankHybrid.AddTribes(Tribe.Reptile);
        FrankHybrid.SetEmissivePortrait(Asset.LoadEmission("SteinNFrank"));
        // Costs 3 Bones and 3 Energy together; the card has no sigils.
        FrankHybrid.SetCost(0, 3, 3);
	     FrankHybrid.AddMetaCategories(GrimoraChoice, UndeadRegion, WizardRegion, TechRegion, NeutralRegion);
        // Adds the base DeathcardCreationNonOption trait.
        FrankHybrid.AddTraits(Trait.DeathcardCreationNonOption);
    }
        private void Add_Card_Bloated()
        {
	        CardInfo TheBloated = CardManager.New(RevenantMod.PluginPrefix, "TheBloated", StringExtensions.SplitPascalCase("TheBloated"), 1, 1, "Grotesque boils, ready to burst.").SetDefaultPart1Card().SetCardTemple(RevenantMod.CardTemple);
	        TheBloated.SetPortrait(Asset.LoadPortrait("TheBloated"));
	        TheBloated.AddTribes(Tribe.Canine);
	        TheBloated.SetEmissivePortrait(Asset.LoadEmission("TheBloated"));
	        TheBloated.SetCost(0, 3, 0);
            // Costs 3 Bones; the only card with ExplodingCorpse.
            TheBloated.AddAbilities(ExplodingCorpse.ability);
			TheBloated.AddMetaCategories(GrimoraChoice, UndeadRegion, NatureRegion);
        }
        private void Add_Card_UndeadCivilian()
        {
	        CardInfo UndeadCivilian = CardManager.New(RevenantMod.PluginPrefix, "UndeadCivilian", StringExtensions.SplitPascalCase("UndeadCivilian"), 1, 1, "Lost in eternal darkness, this poor soul desperately seeks a way out. Perhaps you can light his way?").SetDefaultPart1Card().SetCardTemple(RevenantMod.CardTemple);
	        UndeadCivilian.SetPortrait(Asset.LoadPortrait("UndeadCivilian"));
	        UndeadCivilian.AddTribes(Tribe.Reptile);
	        UndeadCivilian.SetEmissivePortrait(Asset.LoadEmission("UndeadCivilian"));
	        // Costs 2 Bones and 2 Energy.
	        UndeadCivilian.SetCost(0, 2, 2);
            UndeadCivilian.AddAbilities(LatchIgnition.ability);
	        UndeadCivilian.AddMetaCategories(GrimoraChoice, UndeadRegion, NeutralRegion);
        }
        private void Add_Card_UndeadVillage()
        {
	        CardInfo UndeadVillage = CardManager.New(RevenantMod.PluginPrefix, "UndeadVillage", StringExtensions.SplitPascalCase("UndeadVillage"), 0, 4, "I always wonder, what are those echoes throughout the central plaza in the middle of the night?").SetDefaultPart1Card().SetCardTemple(RevenantMod.CardTemple);
	        UndeadVillage.SetPortrait(Asset.LoadPortrait("UndeadVillage"));
	        UndeadVillage.AddTribes(Tribe.Insect);
	        UndeadVillage.SetEmissivePortrait(Asset.LoadEmission("UndeadVillage"));
	        UndeadVillage.SetCost(0, 3, 0);
            // A 0/4 card costing 3 Bones with GrudgeCollector.
            UndeadVillage.AddAbilities(GrudgeCollector.ability);
	        UndeadVillage.AddMetaCategories(GrimoraChoice, UndeadRegion, NatureRegion, NeutralRegion);
        }
        private void Add_Card_Undertaker()
        {
	        var Undertaker = CardManager.New(RevenantMod.PluginPrefix, "Undertaker", StringExtensions.SplitPascalCase("Undertaker"), 0, 1, "They carefully preserve their shovel, passing it down to generations.").SetDefaultPart1Card().SetCardTemple(RevenantMod.CardTemple);
	        Undertaker.SetPortrait(Asset.LoadPortrait("Undertaker"));
	        Undertaker.AddTribes(Tribe.Canine);
	        Undertaker.SetEmissivePortrait(Asset.LoadEmission("Undertaker"));
	        Undertaker.SetCost(0, 0, 3);
            // Costs 3 Energy; the base-game Undertaker starter decks use this card in both Digger
            // and Ritual.
            Undertaker.AddAbilities(LatchDigger.ability);
	        Undertaker.AddMetaCategories(GrimoraChoice, UndeadRegion, NatureRegion, NeutralRegion);
        }
        private void Add_Card_Wendigo()
        {
			CardInfo Wendigo = CardManager.New(RevenantMod.PluginPrefix, "Wendigo", StringExtensions.SplitPascalCase("Wendigo"), 1, 2, "Returned from the deep wilds, reminds me of a friend.").SetDefaultPart1Card().SetCardTemple(RevenantMod.CardTemple);
			Wendigo.SetPortrait(Asset.LoadPortrait("Wendigo"));
			Wendigo.AddTribes(Tribe.Hooved);
			Wendigo.SetEmissivePortrait(Asset.LoadEmission("Wendigo"));
			Wendigo.SetCost(0, 5, 0);
            // Pairs the base StrafePush and Flying sigils.
            Wendigo.AddAbilities(Ability.StrafePush, Ability.Flying);
			Wendigo.AddMetaCategories(GrimoraChoice, UndeadRegion, NatureRegion);
        }
        private void Add_Card_AnneBean()
        {
			// SetRare and SetOnePerDeck(true) are chained onto New; the display name is "Anneta".
			CardInfo AnneBean = CardManager.New(RevenantMod.PluginPrefix, "AnneBean", "Anneta", 1, 2, "That ink keeps on pouring, is she even there anymore? All that death promises is that you will wake up again.").SetRare().SetCardTemple(RevenantMod.CardTemple).SetOnePerDeck(true);
			AnneBean.SetPortrait(Asset.LoadPortrait("AnneBean"));
			AnneBean.AddTribes(Tribe.Reptile);
			AnneBean.SetEmissivePortrait(Asset.LoadEmission("AnneBean"));
			AnneBean.SetCost(0, 3, 0);
            AnneBean.AddAbilities(PartingStroke.ability);
			AnneBean.AddMetaCategories(GrimoraChoice, NeutralRegion);
        }
        private void Add_Card_BellBlocker()
        {
			CardInfo BellBlocker = CardManager.New(RevenantMod.PluginPrefix, "BellBlocker", "Chime Blocker", 0, 3, "Seems like they figured out another way to use bells.").SetRare().SetCardTemple(RevenantMod.CardTemple);
			// The portrait and emission are base-game textures loaded from ResourceBank by path
			// instead of Asset files.
			BellBlocker.SetPortrait(ResourceBank.Get<Texture2D>("Art/Cards/Portraits/portrait_dausbell"));
			BellBlocker.AddTribes(Tribe.Insect);
			BellBlocker.SetEmissivePortrait(ResourceBank.Get<Texture2D>("Art/Cards/Portraits/portrait_bull_emission"));
			BellBlocker.SetCost(0, 0, 6);
            BellBlocker.AddAbilities(Ability.CreateBells);
            BellBlocker.AddSpecialAbilities(SpecialTriggeredAbility.BellProximity);
			// The printed Power is 0 because the BellAttack stat icon sets it, and the base
			// CreateBells sigil and BellProximity trigger go with it.
			BellBlocker.SetStatIcon(BellAttack.icon);
			BellBlocker.AddMetaCategories(GrimoraChoice, NeutralRegion);
        }
        private void Add_Card_Exorcist()
        {
			CardInfo Exorcist = CardManager.New(RevenantMod.PluginPrefix, "Exorcist", StringExtensions.SplitPascalCase("Exorcist"), 1, 2, "He still thinks banishing the dammed will do him good, does he know where he is?").SetRare().SetCardTemple(RevenantMod.CardTemple);
			Exorcist.SetPortrait(Asset.LoadPortrait("Exorcist"));
			Exorcist.AddTribes(Tribe.Reptile);
			Exorcist.SetEmissivePortrait(Asset.LoadEmission("Exorcist"));
			Exorcist.SetCost(0, 0, 6);
            // The only card carrying Exciseman.
            Exorcist.AddAbilities(Exciseman.ability);
			Exorcist.AddMetaCategories(GrimoraChoice, NeutralRegion);
        }
        private void Add_Card_Flembones()
        {
			CardInfo Flembones = CardManager.New(RevenantMod.PluginPrefix, "Flembones", StringExtensions.SplitPascalCase("Flembones"), 0, 2, "Wait until he plays with his webcam.").SetRare().SetCardTemple(RevenantMod.CardTemple);
			Flembones.SetPortrait(Asset.LoadPortrait("Flembones"));
			Flembones.AddTribes(Tribe.Hooved);
			Flembones.SetEmissivePortrait(Asset.LoadEmission("Flembones"));
			Flembones.SetCost(0, 0, 6);
            // The only card carrying DeathMetal.
            Flembones.AddAbilities(DeathMetal.ability);
			Flembones.AddMetaCategories(GrimoraChoice, NeutralRegion);
        }
        private void Add_Card_FulmineSkull()
        {
			CardInfo FulmineSkull = CardManager.New(RevenantMod.PluginPrefix, "FulmineSkull", StringExtensions.SplitPascalCase("FulmineSkull"), 1, 1, "If you listen closely, you can still hear the cackling of flame on bone... as well as their voice").SetRare().SetCardTemple(RevenantMod.CardTemple);
			FulmineSkull.SetPortrait(Asset.LoadPortrait("FulmineSkull"));
			FulmineSkull.AddTribes(Tribe.Reptile);
			FulmineSkull.SetEmissivePortrait(Asset.LoadEmission("FulmineSkull"));
			FulmineSkull.SetCost(0, 2, 0);
	        // Pairs this mod's Skeletonize sigil with the base IceCube sigil.
	        FulmineSkull.AddAbilities(DrawCopySkeleton.ability, Ability.IceCube);
			FulmineSkull.AddMetaCategories(GrimoraChoice, NeutralRegion);
        }
        private void Add_Card_FulurOssa()
        {
			CardInfo FulurOssa = CardManager.New(RevenantMod.PluginPrefix, "FulurOssa", StringExtensions.SplitPascalCase("FulurOssa"), 2, 1, "It never truly left the electric chair!").SetRare().SetCardTemple(RevenantMod.CardTemple);
			FulurOssa.SetPortrait(Asset.LoadPortrait("FulurOssa"));
			FulurOssa.AddTribes(Tribe.Reptile);
			FulurOssa.SetEmissivePortrait(Asset.LoadEmission("FulurOssa"));
			// Costs 4 Bones and 3 Energy.
			FulurOssa.SetCost(0, 4, 3);
            FulurOssa.AddAbilities(LatchGrimoraRandomPrime.ability);
			FulurOssa.AddMetaCategories(GrimoraChoice, NeutralRegion);
        }
        private void Add_Card_P03()
        {
			// The method is named Add_Card_P03, but the card it registers is "GanCeann", which is
			// the id the API prefixes.
			var GanCeann = CardManager.New(RevenantMod.PluginPrefix, "GanCeann", StringExtensions.SplitPascalCase("GanCeann"), 1, 1, "Countless legends tell of the dullahan, but all fail to convey the true extent of its pique.").SetRare().SetCardTemple(RevenantMod.CardTemple);
			GanCeann.SetPortrait(Asset.LoadPortrait("GanCeann"));
			GanCeann.AddTribes(Tribe.Bird);
			GanCeann.SetEmissivePortrait(Asset.LoadEmission("GanCeann"));
			GanCeann.SetCost(0, 0, 6);
            GanCeann.AddAbilities(HaunterLinger.ability);
			GanCeann.AddMetaCategories(GrimoraChoice, NeutralRegion);
        }
        private void Add_Card_InochiDark()
        {
			// Has no flavour text, no SetRare and no meta categories, so none of the pools here
			// offer it. It gets the gold emission appearance and is one per deck.
			CardInfo InochiDark = CardManager.New(RevenantMod.PluginPrefix, "InochiDark", "Inochi", 1, 2, null).AddAppearances(CardAppearanceBehaviour.Appearance.GoldEmission).SetCardTemple(RevenantMod.CardTemple).SetOnePerDeck(true);
			InochiDark.SetPortrait(Asset.LoadPortrait("InochiDark"));
			InochiDark.AddTribes(Tribe.Hooved);
			InochiDark.SetEmissivePortrait(Asset.LoadEmission("InochiDark"));
			InochiDark.SetCost(0, 0, 6);
            InochiDark.AddAbilities(CalamityEffusion.ability);
            // Shares the InochiCalamity.Curse trigger with InochiRare.
            InochiDark.AddSpecialAbilities(InochiCalamity.Curse);
        }
        private void Add_Card_InochiRare()
        {
			// The rare version costs 3 Energy, while InochiDark costs 6, and it is the one with
			// meta categories.
			CardInfo InochiRare = CardManager.New(RevenantMod.PluginPrefix, "InochiRare", "Inochi", 1, 2, "Please do not hurt him...").SetRare().SetCardTemple(RevenantMod.CardTemple).SetOnePerDeck(true);
			InochiRare.SetPortrait(Asset.LoadPortrait("InochiRare"));
			InochiRare.AddTribes(Tribe.Hooved);
			InochiRare.SetEmissivePortrait(Asset.LoadEmission("InochiRare"));
			InochiRare.SetCost(0, 0, 3);
            InochiRare.AddAbilities(SoothingMeadows.ability);
            InochiRare.AddSpecialAbilities(InochiCalamity.Curse);
			InochiRare.AddMetaCategories(GrimoraChoice, NeutralRegion);
        }
        private void Add_Card_Torsavex()
        {
			// The flavour text is null, and no meta categories are added: only the ritual hands this
			// card out, and it sets both costs to 0.
			CardInfo Torsavex = CardManager.New(RevenantMod.PluginPrefix, "Torsavex", "Torsavex", 4, 6, null).SetRare().SetCardTemple(RevenantMod.CardTemple).SetOnePerDeck(true);
			Torsavex.SetPortrait(Asset.LoadPortrait("Torsavex"));
			Torsavex.AddTribes(Tribe.Reptile);
			Torsavex.SetEmissivePortrait(Asset.LoadEmission("Torsavex"));
			// The printed cost is 6 Bones plus 6 Energy.
			Torsavex.SetCost(0, 6, 6);
        }
        private void Add_Card_Limbs()
        {
			CardInfo Limbs = CardManager.New(RevenantMod.PluginPrefix, "Limbs", "Possessed Limbs", 0, 2, "Those parts used to belong to someone, or now some... thing.").SetRare().SetCardTemple(RevenantMod.CardTemple);
			Limbs.SetPortrait(Asset.LoadPortrait("Limbs"));
			Limbs.AddTribes(Tribe.Canine);
			Limbs.SetEmissivePortrait(Asset.LoadEmission("Limbs"));
			Limbs.SetCost(0, 4, 0);
            Limbs.AddAbilities(Ability.Brittle, Ability.DrawRabbits);
            // Evolves into the card named "RevenantMod_Reanimated" after 2 turns. Because the
            // target is given by name, Add_Card_Reanimated does not have to run before this
            // method.
            Limbs.SetEvolve("RevenantMod_Reanimated", 2);
			Limbs.AddMetaCategories(GrimoraChoice, NeutralRegion);
        }
        private void Add_Card_NekrosPrime()
        {
			CardInfo NekrosPrime = CardManager.New(RevenantMod.PluginPrefix, "NekrosPrime", StringExtensions.SplitPascalCase("NekrosPrime"), 1, 2, "You will find no greater power... than the simple thought of your own name... inscrybed upon a grave.").SetRare().SetCardTemple(RevenantMod.CardTemple);
			NekrosPrime.SetPortrait(Asset.LoadPortrait("NekrosPrime"));
			NekrosPrime.AddTribes(Tribe.Canine);
			NekrosPrime.SetEmissivePortrait(Asset.LoadEmission("NekrosPrime"));
			NekrosPrime.SetCost(0, 3, 0);
            // The only card carrying the activated Evocation sigil.
            NekrosPrime.AddAbilities(ActivatedEnergyRevive.ability);
			NekrosPrime.AddMetaCategories(GrimoraChoice, NeutralRegion);
        }
        private void Add_Card_RalviVex()
        {
	        CardInfo RalviVex = CardManager.New(RevenantMod.PluginPrefix, "RalviVex", "Master Ouro", 1, 1, "From within the endless torment and suffering, they had somehow learned a way to see inside this poor broken thing... and take away its pain.").SetRare().SetCardTemple(RevenantMod.CardTemple).SetOnePerDeck(true);
	        RalviVex.SetPortrait(Asset.LoadPortrait("RalviVex"));
	        // One of two cards here with two tribes; RevenantEldritch is the other.
	        RalviVex.AddTribes(Tribe.Hooved, Tribe.Reptile);
	        RalviVex.SetEmissivePortrait(Asset.LoadEmission("RalviVex"));
	        RalviVex.SetCost(0, 0, 2);
            RalviVex.AddAbilities(Recursive.ability, Decay.ability);
            // OuroCoreEnergy.Energy is attached as a special trigger next to Recursive and Decay.
            RalviVex.AddSpecialAbilities(OuroCoreEnergy.Energy);
			RalviVex.AddMetaCategories(GrimoraChoice, NeutralRegion);
        }
        private void Add_Card_Ourobones()
        {
			CardInfo Ourobones = CardManager.New(RevenantMod.PluginPrefix, "Ourobones", "Ourobones", 1, 1, "An endless cycle of life and death has taken a toll on these discarded remains. The pain was real, but death is never final!").SetRare().SetCardTemple(RevenantMod.CardTemple);
			// Loads its art by file name through LoadTexture rather than LoadPortrait and
			// LoadEmission.
			Ourobones.SetPortrait(Asset.LoadTexture("portrait_ourobones.png"));
			Ourobones.AddTribes(Tribe.Reptile);
			Ourobones.SetEmissivePortrait(Asset.LoadTexture("portrait_ourobones_emission.png"));
			Ourobones.SetCost(0, 2, 0);
            Ourobones.AddAbilities(Ability.Unkillable);
            // OuroCoreBones.Bones is attached as a special trigger alongside the base Unkillable
            // sigil.
            Ourobones.AddSpecialAbilities(OuroCoreBones.Bones);
			Ourobones.AddMetaCategories(GrimoraChoice, NeutralRegion);
            CardManager.Add(RevenantMod.PluginPrefix, Ourobones);
        }
        private void Add_Card_Reanimated()
        {
			// Has no flavour text and no meta categories; Limbs reaches it through its evolve
			// setting.
			CardInfo Reanimated = CardManager.New(RevenantMod.PluginPrefix, "Reanimated", StringExtensions.SplitPascalCase("Reanimated"), 1, 4, null).AddAppearances(CardAppearanceBehaviour.Appearance.GoldEmission).SetCardTemple(RevenantMod.CardTemple);
			Reanimated.SetPortrait(Asset.LoadPortrait("Reanimated"));
			Reanimated.AddTribes(Tribe.Canine);
			Reanimated.SetEmissivePortrait(Asset.LoadEmission("Reanimated"));
			Reanimated.SetCost(0, 4, 0);
            Reanimated.AddAbilities(Ability.Brittle, Ability.Brittle, Ability.Tutor);
        }
        private void Add_Card_RevenantEldritch()
        {
            CardInfo RevenantEldritch = CardManager.New(RevenantMod.PluginPrefix, "RevenantEldritch", StringExtensions.SplitPascalCase("RevenantEldritch"), 1, 6, "The source of Calamity.").SetRare().SetCardTemple(RevenantMod.CardTemple).SetOnePerDeck(true);
	        RevenantEldritch.SetPortrait(Asset.LoadPortrait("RevenantEldritch"));
	        RevenantEldritch.AddTribes(Tribe.Hooved, Tribe.Reptile);
	        RevenantEldritch.SetEmissivePortrait(Asset.LoadEmission("RevenantEldritch"));
	        // Costs 6 Bones and 6 Energy, the same as Torsavex.
	        RevenantEldritch.SetCost(0, 6, 6);
            RevenantEldritch.AddAbilities(RelentlessRevenant.ability, Ability.BuffEnemy);
			RevenantEldritch.AddMetaCategories(GrimoraChoice, NeutralRegion);
        }
        private void Add_Card_SpadeWarrior()
        {
			CardInfo SpadeWarrior = CardManager.New(RevenantMod.PluginPrefix, "SpadeWarrior", StringExtensions.SplitPascalCase("SpadeWarrior"), 0, 3, "Seems like they figured out another way to use a shovel.").SetRare().SetCardTemple(RevenantMod.CardTemple);
			SpadeWarrior.SetPortrait(Asset.LoadPortrait("SpadeWarrior"));
			SpadeWarrior.AddTribes(Tribe.Reptile);
			SpadeWarrior.SetEmissivePortrait(Asset.LoadEmission("SpadeWarrior"));
			SpadeWarrior.SetCost(0, 5, 0);
            SpadeWarrior.AddAbilities(LatchDiggerPrime.ability);
            // Uses the id stored by Add_Ability_Icon_DiggerAttack, so this line depends on
            // LoadAbility having run.
            SpadeWarrior.SetStatIcon(DiggerAttack.icon);
			SpadeWarrior.AddMetaCategories(GrimoraChoice, NeutralRegion);
        }
        private void Add_Card_WhistleWind()
        {
			// A 9/9 with no SetCost call; its only sigil is MacabreBonePulse.
			var WhistleWind = CardManager.New(RevenantMod.PluginPrefix, "WhistleWind", "Mister Win", 9, 9, "A card that wins. It always wins. That's why it's called Mister Win.").SetRare().SetCardTemple(RevenantMod.CardTemple).SetOnePerDeck(true);
			WhistleWind.SetPortrait(Asset.LoadPortrait("WhistleWind"));
			WhistleWind.AddTribes(Tribe.Hooved);
			WhistleWind.SetEmissivePortrait(Asset.LoadEmission("WhistleWind"));
            WhistleWind.AddAbilities(MacabreBonePulse.ability);
			WhistleWind.AddMetaCategories(GrimoraChoice, NeutralRegion);
        }
        private void Add_Card_DysmorphiaLeft()
        {
			// SetTerrain marks it as terrain. The SplittingCorpse text names Dysmorphia cards, and
			// the Left and Right versions differ only in sigil (StrafePush here, AllStrike there)
			// and art.
			CardInfo DysmorphiaLeft = CardManager.New(RevenantMod.PluginPrefix, "DysmorphiaLeft", "Dysmorphia", 0, 1, "Dysmorphia Left.").SetCardTemple(RevenantMod.CardTemple).SetTerrain();
			DysmorphiaLeft.SetPortrait(Asset.LoadPortrait("DysmorphiaLeft"));
			DysmorphiaLeft.AddTribes(Tribe.Canine);
			DysmorphiaLeft.SetEmissivePortrait(Asset.LoadEmission("DysmorphiaLeft"));
			DysmorphiaLeft.SetCost(0, 1, 0);
            DysmorphiaLeft.AddAbilities(Ability.StrafePush);
        }
        private void Add_Card_DysmorphiaRight()
        {
			CardInfo DysmorphiaRight = CardManager.New(RevenantMod.PluginPrefix, "DysmorphiaRight", "Dysmorphia", 0, 1, "Dysmorphia Right.").SetCardTemple(RevenantMod.CardTemple).SetTerrain();
			DysmorphiaRight.SetPortrait(Asset.LoadPortrait("DysmorphiaRight"));
			DysmorphiaRight.AddTribes(Tribe.Canine);
			DysmorphiaRight.SetEmissivePortrait(Asset.LoadEmission("DysmorphiaRight"));
			DysmorphiaRight.SetCost(0, 1, 0);
            DysmorphiaRight.AddAbilities(Ability.AllStrike);
        }

        private void Add_Card_Guts()
        {
			// A terrain card with AllStrike, named in the ExplodingCorpse text; it has no cost
			// call.
			CardInfo Guts = CardManager.New(RevenantMod.PluginPrefix, "Guts", StringExtensions.SplitPascalCase("Guts"), 0, 1, "Annoying guts.").SetCardTemple(RevenantMod.CardTemple).SetTerrain();
			Guts.SetPortrait(Asset.LoadPortrait("Guts"));
			Guts.SetEmissivePortrait(Asset.LoadEmission("Guts"));
            Guts.AddAbilities(Ability.AllStrike);
			Guts.AddTribes(Tribe.Canine);
        }
        /// <summary>
        /// Unity calls this once when BepInEx creates the plugin object. All registration happens
        /// here, so the cards exist before any run starts.
        /// </summary>
        private void Awake()
        {
            // Assigned first, so anything that logs during patching or registration has a logger.
            Log = Logger;

            // Applies every Harmony patch class in this assembly under the id in the harmony
            // field.
            harmony.PatchAll();

            // Abilities and stat icons must be registered before cards, because card methods read
            // the ids they store.
            this.LoadAbility();
            this.LoadCard();
            Log.LogInfo($"{PluginPrefix} Loaded.");
            // Only one set of starter decks is built: the Grimora lists if that mod is loaded,
            // otherwise the base-game decks. Keeping the GrimoraMod calls in a separate method
            // means that code is compiled only when this branch runs.
            if (Chainloader.PluginInfos.ContainsKey("arackulele.inscryption.grimoramod"))
            {
                this.CreateGrimoraStarterdecks();
            }
            else
            {
                this.CreateStarterdecks();
            }
            // The pack is described only when the pack manager is present, and CreatePack is the
            // only place its types are used.
            if (Chainloader.PluginInfos.ContainsKey("zorro.inscryption.infiniscryption.packmanager"))
                this.CreatePack();
        }

        void LoadAbility()
        {
            // Invokes each declared method, public or private, whose name starts with
            // "Add_Ability", passing no arguments. The order is whatever reflection returns, and
            // that is fine because these methods do not depend on one another.
            AccessTools.GetDeclaredMethods(typeof(RevenantMod)).Where(mi => mi.Name.StartsWith("Add_Ability")).ForEach(mi => mi.Invoke(this, null));
        }
        void LoadCard()
        {
            // Invokes each method whose name starts with "Add_Card". Cards refer to other cards
            // only by name string (the evolve target), so the order of these calls does not
            // matter.
            AccessTools.GetDeclaredMethods(typeof(RevenantMod)).Where(mi => mi.Name.StartsWith("Add_Card")).ForEach(mi => mi.Invoke(this, null));
        }
        void LoadBloodCard()
        {
            AccessTools.GetDeclaredMethods(typeof(RevenantMod)).Where(mi => mi.Name.StartsWith("Add_Blood_Card")).ForEach(mi => mi.Invoke(this, null));
        }

        /// <summary>
        /// Registers base-game starter decks under PluginGuid. Each list holds prefixed card names,
        /// and repeats give extra copies: Bad Omen holds three Harbingers. Eight decks hold three
        /// cards, and Ritual holds four.
        /// </summary>
        void CreateStarterdecks()
        {
            // Soulgate deck.
            StarterDeckManager.New(
            PluginGuid,
            "Deck_Soulgate",
            Asset.LoadTexture("deck_soulgate"),
            new[]
            {
                "RevenantMod_Soulgate",
                "RevenantMod_SteinNFrank", 
                "RevenantMod_MoleDigger"
            });
            // Harbinger of Bad Omen deck.
            StarterDeckManager.New(
             PluginGuid,
             "Deck_BadOmen",
             Asset.LoadTexture("deck_badomen"),
             new[]
             {
                 "RevenantMod_Harbinger",
                 "RevenantMod_Harbinger", 
                 "RevenantMod_Harbinger"
             });
            // Bone Lord deck.
            StarterDeckManager.New(
            PluginGuid,
            "Deck_UndeadBeast",
            Asset.LoadTexture("deck_undeadbeast"),
            new[]
            {
                "RevenantMod_Ourobones",
                "RevenantMod_DeadStoat", 
                "RevenantMod_MoleDigger"
            });
            // The Test Subject deck.
            StarterDeckManager.New(
             PluginGuid,
             "Deck_TestSubject",
             Asset.LoadTexture("deck_testsubject"),
             new[]
             {
                 "RevenantMod_Limbs",
                 "RevenantMod_OdiousMass",
                 "RevenantMod_BrainJar"
             });
            // The Necrosis deck.
            StarterDeckManager.New(
             PluginGuid,
             "Deck_Necrosis",
             Asset.LoadTexture("deck_necrosis"),
             new[]
             {
                 "RevenantMod_NekrosPrime",
                 "RevenantMod_Nekros",
                 "RevenantMod_TheBloated"
             });
            // The Digger deck.
            StarterDeckManager.New(
             PluginGuid,
             "Deck_Digger",
             Asset.LoadTexture("deck_digger"),
             new[]
             {
                 "RevenantMod_SpadeWarrior",
                 "RevenantMod_Undertaker",
                 "RevenantMod_MoleDigger"
             });
            // The Delta deck.
            StarterDeckManager.New(
             PluginGuid,
             "Deck_Delta",
             Asset.LoadTexture("deck_delta"),
             new[]
             {
                 "RevenantMod_Sans",
                 "RevenantMod_Ralsei",
                 "RevenantMod_Skelephone"
             });
            // The Creator deck.
            StarterDeckManager.New(
             PluginGuid,
             "Deck_Creator",
             Asset.LoadTexture("deck_creator"),
             new[]
             {
                 "RevenantMod_AnneBean",
                 "RevenantMod_WhistleWind",
                 "RevenantMod_RalviVex"
             });
            // The Ritual deck.
            StarterDeckManager.FullStarterDeck ritual = StarterDeckManager.New(
             PluginGuid,
             "Deck_Ritual",
             Asset.LoadTexture("deck_ritual"),
             new[]
             {
                 "RevenantMod_Combustor",
                 "RevenantMod_UndeadCivilian",
                 "RevenantMod_UndeadVillage",
                 "RevenantMod_Undertaker"
             });
            // The check ignores its argument and reads RevenantSaveManager.UnlockRitualDeck each
            // time it is asked, so the Ritual deck becomes available once that saved flag is true.
            ritual.CustomUnlockCheck = _ => RevenantSaveManager.UnlockRitualDeck;
        }

        /// <summary>
        /// Builds the same nine themes for the Grimora mod. Each list has five entries: this mod's
        /// cards by prefixed name plus one or two of that mod's cards, named with its own GUID
        /// prefix. No unlock check is set for the Ritual deck on this path.
        /// </summary>
        void CreateGrimoraStarterdecks()
        {
            // Soulgate deck.
            GrimoraMod.StarterDecks.AddGrimoraStarterdeck(
            new List<string>()
            {
                "RevenantMod_Soulgate",
                "RevenantMod_Allip",
                "RevenantMod_PrometheusFlame",
                "RevenantMod_Skelephone",
                "arackulele.inscryption.grimoramod_WillOTheWisp"
            },
            Asset.LoadSprite("deck_soulgate"),
            "GrimoraDeck_Soulgate");
            // Harbinger of Bad Omen deck.
            GrimoraMod.StarterDecks.AddGrimoraStarterdeck(
             new List<string>()
             {
                 "RevenantMod_Harbinger",
                 "RevenantMod_Harbinger",
                 "RevenantMod_Harbinger",
                 "RevenantMod_Harbinger",
                 "arackulele.inscryption.grimoramod_VengefulSpirit"
             },
             Asset.LoadSprite("deck_badomen"),
             "GrimoraDeck_BadOmen");
            // Bone Lord deck.
            GrimoraMod.StarterDecks.AddGrimoraStarterdeck(
            new List<string>()
            {
                "RevenantMod_Ourobones",
                "RevenantMod_DeadStoat",
                "RevenantMod_MoleDigger",
                "RevenantMod_Wendigo",
                "arackulele.inscryption.grimoramod_Bonehound"
            },
            Asset.LoadSprite("deck_undeadbeast"),
            "GrimoraDeck_UndeadBeast");
            // The Test Subject deck.
            GrimoraMod.StarterDecks.AddGrimoraStarterdeck(
             new List<string>()
             {
                 "RevenantMod_Limbs",
                 "RevenantMod_OdiousMass",
                 "RevenantMod_SteinNFrank",
                 "RevenantMod_BrainJar",
                 "arackulele.inscryption.grimoramod_Apparition"
             },
             Asset.LoadSprite("deck_testsubject"),
             "GrimoraDeck_TestSubject");
            // The Necrosis deck.
            GrimoraMod.StarterDecks.AddGrimoraStarterdeck(
             new List<string>()
             {
                 "RevenantMod_NekrosPrime",
                 "RevenantMod_Nekros",
                 "RevenantMod_TheBloated",
                 "RevenantMod_Anorexia",
                 "arackulele.inscryption.grimoramod_Necromancer"
             },
             Asset.LoadSprite("deck_necrosis"),
             "GrimoraDeck_Necrosis");
            // The Digger deck.
            GrimoraMod.StarterDecks.AddGrimoraStarterdeck(
             new List<string>()
             {
                 "RevenantMod_SpadeWarrior",
                 "RevenantMod_Undertaker",
                 "RevenantMod_MoleDigger",
                 "arackulele.inscryption.grimoramod_Gravedigger",
                 "arackulele.inscryption.grimoramod_Sporedigger"
             },
             Asset.LoadSprite("deck_digger"),
             "GrimoraDeck_Digger");
            // The Delta deck.
            GrimoraMod.StarterDecks.AddGrimoraStarterdeck(
             new List<string>()
             {
                 "RevenantMod_Sans",
                 "RevenantMod_Ralsei",
                 "RevenantMod_Skelephone",
                 "arackulele.inscryption.grimoramod_Doll",
                 "arackulele.inscryption.grimoramod_DeadHand"
             },
             Asset.LoadSprite("deck_delta"),
             "GrimoraDeck_Delta");
            // The Creator deck.
            GrimoraMod.StarterDecks.AddGrimoraStarterdeck(
             new List<string>()
             {
                 "RevenantMod_AnneBean",
                 "RevenantMod_WhistleWind",
                 "RevenantMod_RalviVex",
                 "RevenantMod_InochiRare",
                 "arackulele.inscryption.grimoramod_Ourobones"
             },
             Asset.LoadSprite("deck_creator"),
             "GrimoraDeck_Creator");
            // The Ritual deck.
            GrimoraMod.StarterDecks.AddGrimoraStarterdeck(
             new List<string>()
             {
                 "RevenantMod_Combustor",
                 "RevenantMod_UndeadCivilian",
                 "RevenantMod_UndeadVillage",
                 "RevenantMod_Undertaker",
                 "arackulele.inscryption.grimoramod_BonelordsHorn"
             },
             Asset.LoadSprite("deck_ritual"),
             "GrimoraDeck_Ritual");
        }
        
        /// <summary>
        /// Fills in the pack that the pack manager keys by PluginPrefix, which is the same prefix
        /// every card here was registered with.
        /// </summary>
        void CreatePack()
        {
            PackInfo packInfo = PackManager.GetPackInfo(PluginPrefix);
            packInfo.Title = "Revenant Mod Card Pack";
            packInfo.Description = "This card pack consists of mainly cards that return to the player in a variety of ways.";
            packInfo.SetTexture(Asset.LoadTexture("pack_revenant"));
            // These three lines make the pack valid for all three pack categories, matching the
            // temple choice, which can be Nature, Undead or Tech.
            packInfo.ValidFor.Add(PackInfo.PackMetacategory.LeshyPack);
            packInfo.ValidFor.Add(PackInfo.PackMetacategory.GrimoraPack);
            packInfo.ValidFor.Add(PackInfo.PackMetacategory.P03Pack);
            // All cards here share RevenantMod.CardTemple, and this setting turns off dividing the
            // pack by temple.
            packInfo.SplitPackByCardTemple = false;
        }
        
    }
}
