// Stand-in for the card game's card model (DiskCardGame): enums, card and sigil data, playable
// cards and the behaviours their sigils and specials run through. Plain rules, no art or animation.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using InscryptionAPI.Card;
using InscryptionAPI.Guid;
using InscryptionAPI.Triggers;
using Sirenix.Utilities;
using UnityEngine;

namespace DiskCardGame
{
    public enum Ability
    {
        None, ActivatedSacrificeDrawCards, AllStrike, BeesOnHit, BoneDigger, Brittle, BuffEnemy, CreateBells, Deathtouch,
        DebuffEnemy, DoubleStrike, DrawRabbits, DrawRandomCardOnDeath, ExplodeOnDeath, Flying, GainAttackOnKill, GuardDog,
        IceCube, LatchExplodeOnDeath, MadeOfStone, PreventAttack, RandomAbility, Reach, Sentry, Sharp, SkeletonStrafe,
        Sniper, SplitStrike, Sprint, StrafePush, StrafeSwap, Submerge, SubmergeSquid, SwapStats, TriStrike, Tutor, Unkillable
    }
    public enum Tribe { Bird, Canine, Hooved, Insect, Reptile, NUM_TRIBES }
    public enum Trait { Uncuttable, Terrain, Gem, Giant, Structure, DeathcardCreationNonOption }
    public enum CardTemple { Nature, Undead, Tech }
    public enum AbilityMetaCategory { Part1Rulebook, Part1Modular, Part3Modular }
    public enum CardMetaCategory { ChoiceNode, TraderOffer, Rare }
    public enum SpecialTriggeredAbility { CardsInHand, BellProximity }
    public enum SpecialStatIcon { None, CardsInHand }

    public class CardAppearanceBehaviour
    {
        public enum Appearance { GoldEmission }
    }

    public class AbilityInfo : ScriptableObject
    {
        public Ability ability;
        public string rulebookName;
        public string rulebookDescription;
        public int powerLevel;
        public bool activated;
        public List<AbilityMetaCategory> metaCategories = new();
    }

    public class StatIconInfo : ScriptableObject
    {
        public SpecialStatIcon iconType;
        public string rulebookName;
        public string rulebookDescription;
        public bool appliesToAttack;
        public bool appliesToHealth;
        public Texture2D iconGraphic;
        public Texture2D pixelIconGraphic;
        public List<AbilityMetaCategory> metaCategories = new();
    }

    public class CardModificationInfo
    {
        public int attackAdjustment;
        public int healthAdjustment;
        public int bonesCostAdjustment;
        public int energyCostAdjustment;
        public List<Ability> abilities = new();
        public List<Ability> negateAbilities = new();
        public string singletonId;
        public bool nonCopyable;
        public bool fromTotem;
        public bool fromCardMerge;

        public CardModificationInfo() { }
        public CardModificationInfo(Ability ability) { abilities.Add(ability); }
        public CardModificationInfo(int attackAdjustment, int healthAdjustment)
        {
            this.attackAdjustment = attackAdjustment;
            this.healthAdjustment = healthAdjustment;
        }

        public bool HasAbility(Ability ability) => abilities.Contains(ability);

        public object Clone()
        {
            var clone = (CardModificationInfo)MemberwiseClone();
            clone.abilities = new(abilities);
            clone.negateAbilities = new(negateAbilities);
            return clone;
        }
    }

    public class CardInfo : ScriptableObject
    {
        public string displayedName;
        public string description;
        public int baseAttack;
        public int baseHealth;
        public int cost;
        public int bonesCost;
        public int energyCost;
        public List<Ability> abilities = new();
        public List<CardModificationInfo> mods = new();
        public List<Tribe> tribes = new();
        public List<Trait> traits = new();
        public List<CardMetaCategory> metaCategories = new();
        public List<CardAppearanceBehaviour.Appearance> appearanceBehaviour = new();
        public List<SpecialTriggeredAbility> specialAbilities = new();
        public SpecialStatIcon specialStatIcon;
        public CardTemple temple;
        public Texture2D portraitTex;
        public Texture2D emissionTex;
        public bool onePerDeck;
        public string evolveName;
        public int evolveTurns;
        public string iceCubeName;

        public List<CardModificationInfo> Mods { get => mods; set => mods = value; }
        public int Attack => baseAttack + mods.Sum(m => m.attackAdjustment);
        public int Health => baseHealth + mods.Sum(m => m.healthAdjustment);
        public int BonesCost => bonesCost + mods.Sum(m => m.bonesCostAdjustment);
        public int EnergyCost => energyCost + mods.Sum(m => m.energyCostAdjustment);

        /// <summary>A new list: the card's own sigils, then each mod's.</summary>
        public List<Ability> Abilities => abilities.Concat(mods.SelectMany(m => m.abilities)).ToList();
        public bool HasAbility(Ability ability) => Abilities.Contains(ability);
        public bool HasTrait(Trait trait) => traits.Contains(trait);

        public object Clone()
        {
            var clone = (CardInfo)MemberwiseClone();
            clone.abilities = new(abilities);
            clone.mods = new(mods);
            clone.tribes = new(tribes);
            clone.traits = new(traits);
            clone.metaCategories = new(metaCategories);
            clone.appearanceBehaviour = new(appearanceBehaviour);
            clone.specialAbilities = new(specialAbilities);
            return clone;
        }
    }

    public static class CardLoader
    {
        /// <summary>
        /// This stub holds only these three cards, unlike the game's loader, which holds every card
        /// in the game.
        /// </summary>
        internal static readonly List<CardInfo> allData = new()
        {
            GameCard("Skeleton", 1, 1, Ability.Brittle),
            GameCard("Opossum", 1, 1),
            GameCard("Revenant", 3, 1, Ability.Brittle),
        };

        private static CardInfo GameCard(string name, int attack, int health, params Ability[] abilities)
        {
            CardInfo info = ScriptableObject.CreateInstance<CardInfo>();
            info.name = name;
            info.displayedName = name;
            info.baseAttack = attack;
            info.baseHealth = health;
            info.abilities.AddRange(abilities);
            return info;
        }

        /// <summary>A copy of the card registered under that name.</summary>
        public static CardInfo GetCardByName(string name) =>
            (CardInfo)(allData.Find(c => c.name == name) ?? throw new ArgumentException($"No card is named {name}")).Clone();
    }

    /// <summary>
    /// In this stub, GetInfo gives a sigil that is not registered with AbilityManager a fresh info
    /// with only a name, unlike the game, which returns the full rulebook info of each of its own
    /// sigils. GetLearnedAbilities here ignores opponentUsable and picks only from registered
    /// sigils, unlike the game, which also filters by opponent use and by the sigils the player has
    /// learned.
    /// </summary>
    public static class AbilitiesUtil
    {
        /// <summary>A registered sigil's info; a sigil nothing registered gets a plain info named after it.</summary>
        public static AbilityInfo GetInfo(Ability ability) =>
            AbilityManager.AllAbilities.Find(a => a.Id == ability)?.Info
            ?? new AbilityInfo { ability = ability, rulebookName = GuidManager.NameOf(ability) ?? ability.ToString().SplitPascalCase() };

        /// <summary>The registered sigils of that meta category and power level.</summary>
        public static List<Ability> GetLearnedAbilities(bool opponentUsable, int minPower, int maxPower, AbilityMetaCategory categoryCriteria) =>
            AbilityManager.AllAbilities
                .Where(a => a.Info.metaCategories.Contains(categoryCriteria) && a.Info.powerLevel >= minPower && a.Info.powerLevel <= maxPower)
                .Select(a => a.Id).ToList();

        /// <summary>
        /// Returns an empty texture that carries only the name in this stub, unlike the game, which
        /// loads the sigil's icon art.
        /// </summary>
        public static Texture2D LoadAbilityIcon(string abilityName, bool fillerAbility = false) => new() { name = abilityName };
    }

    public class CardStatus
    {
        public int damageTaken;
        public List<Ability> hiddenAbilities = new();
    }

    /// <summary>
    /// Every method here is empty in this stub, unlike the game, where each one plays the card's
    /// animation.
    /// </summary>
    public class CardAnimationController
    {
        public void StrongNegationEffect() { }
        public void LightNegationEffect() { }
        public void PlayTransformAnimation() { }
        public void PlayDeathAnimation(bool playSound = true) { }
        public void SetFaceDown(bool faceDown, bool immediate = false) { }
    }

    /// <summary>Runs a trigger through the behaviours attached to one card, in the order they were attached.</summary>
    public class CardTriggerHandler
    {
        private readonly PlayableCard card;
        internal CardTriggerHandler(PlayableCard card) { this.card = card; }

        internal IEnumerator Trigger<T>(Func<T, bool> responds, Func<T, IEnumerator> trigger)
        {
            if (card.gameObject is null) yield break;
            foreach (T receiver in card.gameObject.components.OfType<T>().ToList())
                if (card.gameObject.components.Contains((Component)(object)receiver) && responds(receiver))
                    yield return trigger(receiver);
        }
    }

    public class PlayableCard : MonoBehaviour
    {
        private CardInfo info;

        public PlayableCard() { TriggerHandler = new CardTriggerHandler(this); }

        public CardInfo Info
        {
            get => info;
            set
            {
                info = value;
                RenewBehaviours();
            }
        }
        public CardSlot Slot { get; internal set; }
        public bool OpponentCard { get; internal set; }
        public bool Dead { get; private set; }
        public bool OnBoard => Slot != null && Slot.Card == this && !Dead;
        public List<CardModificationInfo> TemporaryMods { get; } = new();
        public CardStatus Status { get; } = new();
        public CardAnimationController Anim { get; } = new();
        public CardTriggerHandler TriggerHandler { get; }

        public int Attack => Info.Attack + TemporaryMods.Sum(m => m.attackAdjustment) + StatIconValue(0);
        public int MaxHealth => Info.Health + TemporaryMods.Sum(m => m.healthAdjustment) + StatIconValue(1) + PassiveHealthBuffs();
        public int Health => MaxHealth - Status.damageTaken;

        internal static PlayableCard Create(CardInfo info, bool opponentCard, List<CardModificationInfo> temporaryMods = null)
        {
            PlayableCard card = new GameObject(info.name).AddComponent<PlayableCard>();
            card.OpponentCard = opponentCard;
            if (temporaryMods != null)
                card.TemporaryMods.AddRange(temporaryMods);
            card.Info = info;
            return card;
        }

        /// <summary>The Info's sigils and the temporary mods', less every sigil a mod negates.</summary>
        internal List<Ability> Sigils()
        {
            List<Ability> negated = Info.Mods.Concat(TemporaryMods).SelectMany(m => m.negateAbilities).ToList();
            return Info.Abilities.Concat(TemporaryMods.SelectMany(m => m.abilities)).Where(a => !negated.Contains(a)).ToList();
        }

        public bool HasAbility(Ability ability) => Sigils().Contains(ability);

        private int StatIconValue(int index)
        {
            StatIconInfo icon = StatIconManager.AllStatIcons.Find(i => i.Id == Info.specialStatIcon)?.Info;
            VariableStatBehaviour behaviour = gameObject?.GetComponent<VariableStatBehaviour>();
            if (icon == null || behaviour == null || !(index == 0 ? icon.appliesToAttack : icon.appliesToHealth))
                return 0;
            return behaviour.GetStatValues()[index];
        }

        private int PassiveHealthBuffs() => OnBoard
            ? BoardTriggers.CardsOnBoard().SelectMany(c => c.gameObject.GetComponents<IPassiveHealthBuff>()).Sum(b => b.GetPassiveHealthBuff(this))
            : 0;

        public void AddTemporaryMod(CardModificationInfo mod)
        {
            TemporaryMods.Add(mod);
            RenewBehaviours();
        }

        public void RemoveTemporaryMod(CardModificationInfo mod)
        {
            TemporaryMods.Remove(mod);
            RenewBehaviours();
        }

        /// <summary>
        /// Empty in this stub, unlike the game, where it refreshes the card's displayed stats.
        /// </summary>
        public void OnStatsChanged() { }
        public void SetInteractionEnabled(bool interactionEnabled) { }

        public IEnumerator TakeDamage(int damage, PlayableCard attacker)
        {
            Status.damageTaken += damage;
            yield return BoardTriggers.Run<TriggerReceiver>(r => r.RespondsToOtherCardDealtDamage(attacker, damage, this), r => r.OnOtherCardDealtDamage(attacker, damage, this));
            if (Health <= 0)
                yield return Die(false, attacker);
        }

        public void HealDamage(int damage) => Status.damageTaken = Math.Max(0, Status.damageTaken - damage);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerator Die(bool wasSacrifice, PlayableCard killer = null, bool playSound = true)
        {
            if (Dead)
                yield break;
            CardSlot slot = Slot;
            // Dead from the start of its death; the dying card still hears its own pre-death triggers.
            Dead = true;
            yield return BoardTriggers.Run<TriggerReceiver>(r => r.RespondsToOtherCardPreDeath(slot, !wasSacrifice, killer), r => r.OnOtherCardPreDeath(slot, !wasSacrifice, killer), dying: this);
            yield return TriggerHandler.Trigger<TriggerReceiver>(r => r.RespondsToPreDeathAnimation(wasSacrifice), r => r.OnPreDeathAnimation(wasSacrifice));
            if (slot != null && slot.Card == this)
                slot.Card = null;
            yield return TriggerHandler.Trigger<TriggerReceiver>(r => r.RespondsToDie(wasSacrifice, killer), r => r.OnDie(wasSacrifice, killer));
            yield return BoardTriggers.Run<TriggerReceiver>(r => r.RespondsToOtherCardDie(this, slot, !wasSacrifice, killer), r => r.OnOtherCardDie(this, slot, !wasSacrifice, killer));
            Destroy(gameObject);
        }

        public IEnumerator TransformIntoCard(CardInfo evolvedInfo)
        {
            Status.damageTaken = 0;
            Info = evolvedInfo;
            yield break;
        }

        /// <summary>
        /// Keeps one behaviour for each special ability, then for each sigil the card has whose
        /// type is registered, then for its stat icon; any other behaviour is removed.
        /// </summary>
        private void RenewBehaviours()
        {
            if (gameObject is null || gameObject.destroyed || info is null)
                return;
            List<Type> wanted = info.specialAbilities.Select(s => SpecialTriggeredAbilityManager.AllSpecialTriggers.Find(x => x.Id == s)?.AbilityBehaviour)
                .Concat(Sigils().Distinct().Select(BehaviourOf))
                .Append(StatIconManager.AllStatIcons.Find(x => x.Id == info.specialStatIcon)?.VariableStatBehavior)
                .Where(t => t != null).ToList();
            foreach (TriggerReceiver behaviour in gameObject.components.OfType<TriggerReceiver>().ToList())
                if (!wanted.Contains(behaviour.GetType()))
                    gameObject.RemoveComponent(behaviour);
            foreach (Type type in wanted)
                if (!gameObject.components.Any(c => c.GetType() == type))
                    gameObject.AddComponent(type);
        }

        private static Type BehaviourOf(Ability ability) =>
            AbilityManager.AllAbilities.Find(a => a.Id == ability)?.AbilityBehavior ?? (ability == Ability.RandomAbility ? typeof(RandomAbility) : null);
    }

    /// <summary>Board-wide triggers: every living card on the board, player row then opponent row, then every live NonCardTriggerReceiver.</summary>
    internal static class BoardTriggers
    {
        internal static List<PlayableCard> CardsOnBoard(PlayableCard dying = null) =>
            BoardManager.Instance?.AllSlotsCopy.Where(s => s.Card && (!s.Card.Dead || s.Card == dying)).Select(s => s.Card).ToList() ?? new();

        internal static IEnumerator Run<T>(Func<T, bool> responds, Func<T, IEnumerator> trigger, PlayableCard except = null, PlayableCard dying = null)
        {
            List<T> receivers = CardsOnBoard(dying).Where(c => c != except).SelectMany(c => c.gameObject.components)
                .Concat(NonCardTriggerReceiver.all).OfType<T>().ToList();
            foreach (T receiver in receivers)
                if (!((Component)(object)receiver).destroyed && responds(receiver))
                    yield return trigger(receiver);
        }
    }

    public abstract class TriggerReceiver : MonoBehaviour
    {
        public virtual bool RespondsToResolveOnBoard() => false;
        public virtual IEnumerator OnResolveOnBoard() { yield break; }
        public virtual bool RespondsToUpkeep(bool playerUpkeep) => false;
        public virtual IEnumerator OnUpkeep(bool playerUpkeep) { yield break; }
        public virtual bool RespondsToTurnEnd(bool playerTurnEnd) => false;
        public virtual IEnumerator OnTurnEnd(bool playerTurnEnd) { yield break; }
        public virtual bool RespondsToDie(bool wasSacrifice, PlayableCard killer) => false;
        public virtual IEnumerator OnDie(bool wasSacrifice, PlayableCard killer) { yield break; }
        public virtual bool RespondsToPreDeathAnimation(bool wasSacrifice) => false;
        public virtual IEnumerator OnPreDeathAnimation(bool wasSacrifice) { yield break; }
        public virtual bool RespondsToOtherCardDie(PlayableCard card, CardSlot deathSlot, bool fromCombat, PlayableCard killer) => false;
        public virtual IEnumerator OnOtherCardDie(PlayableCard card, CardSlot deathSlot, bool fromCombat, PlayableCard killer) { yield break; }
        public virtual bool RespondsToOtherCardPreDeath(CardSlot deathSlot, bool fromCombat, PlayableCard killer) => false;
        public virtual IEnumerator OnOtherCardPreDeath(CardSlot deathSlot, bool fromCombat, PlayableCard killer) { yield break; }
        public virtual bool RespondsToOtherCardDealtDamage(PlayableCard attacker, int amount, PlayableCard target) => false;
        public virtual IEnumerator OnOtherCardDealtDamage(PlayableCard attacker, int amount, PlayableCard target) { yield break; }
        public virtual bool RespondsToOtherCardResolve(PlayableCard otherCard) => false;
        public virtual IEnumerator OnOtherCardResolve(PlayableCard otherCard) { yield break; }
    }

    /// <summary>A trigger receiver that is not a card; every live one hears board-wide triggers.</summary>
    public class NonCardTriggerReceiver : TriggerReceiver
    {
        internal static readonly List<NonCardTriggerReceiver> all = new();
        public NonCardTriggerReceiver() { all.Add(this); }
    }

    public abstract class AbilityBehaviour : TriggerReceiver
    {
        public abstract Ability Ability { get; }
        public PlayableCard Card
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => GetComponent<PlayableCard>();
        }
        /// <summary>
        /// Both are empty in this stub, unlike the game, where the first plays the sigil's trigger
        /// animation and the second shows the sigil being learned.
        /// </summary>
        public IEnumerator PreSuccessfulTriggerSequence() { yield break; }
        public IEnumerator LearnAbility(float startDelay = 0f) { yield break; }
    }

    public abstract class ActivatedAbilityBehaviour : AbilityBehaviour
    {
        public virtual int BonesCost => 0;
        public virtual int EnergyCost => 0;
        public virtual bool CanActivate() => true;
        public abstract IEnumerator Activate();

        /// <summary>
        /// Driving the host: pays the costs from the player's resources and activates, when
        /// CanActivate holds and the player has them; else nothing happens.
        /// </summary>
        public bool TryActivate()
        {
            ResourcesManager resources = ResourcesManager.Instance;
            if (!CanActivate() || resources.PlayerBones < BonesCost || resources.PlayerEnergy < EnergyCost)
                return false;
            resources.PlayerBones -= BonesCost;
            resources.PlayerEnergy -= EnergyCost;
            StartCoroutine(Activate());
            return true;
        }
    }

    public abstract class DrawCreatedCard : AbilityBehaviour
    {
        public abstract CardInfo CardToDraw { get; }
        public virtual List<CardModificationInfo> CardToDrawTempMods => null;
        public IEnumerator CreateDrawnCard()
        {
            yield return Singleton<CardSpawner>.Instance.SpawnCardToHand(CardToDraw, CardToDrawTempMods, 0.25f, null);
        }
    }

    /// <summary>When its card is about to die and another living card is on the board, the owner chooses one to gain LatchAbility.</summary>
    public abstract class Latch : AbilityBehaviour
    {
        public abstract Ability LatchAbility { get; }
        private List<CardSlot> Targets() => BoardManager.Instance.AllSlotsCopy.FindAll(s => s.Card && !s.Card.Dead && s.Card != Card);
        public override bool RespondsToPreDeathAnimation(bool wasSacrifice) => Targets().Count > 0;
        public override IEnumerator OnPreDeathAnimation(bool wasSacrifice)
        {
            CardSlot target = null;
            yield return BoardManager.Instance.ChooseTarget(Targets(), Card.OpponentCard, slot => target = slot);
            target.Card.AddTemporaryMod(new CardModificationInfo(LatchAbility));
        }
    }

    /// <summary>The game's Random sigil: on the board it is replaced by the sigil ChooseAbility returns.</summary>
    public class RandomAbility : AbilityBehaviour
    {
        public override Ability Ability => Ability.RandomAbility;
        public override bool RespondsToResolveOnBoard() => true;
        public override IEnumerator OnResolveOnBoard()
        {
            Card.AddTemporaryMod(new CardModificationInfo(ChooseAbility()) { negateAbilities = { Ability.RandomAbility } });
            yield break;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Ability ChooseAbility()
        {
            List<Ability> options = AbilitiesUtil.GetLearnedAbilities(false, 0, 5, AbilityMetaCategory.Part1Modular);
            options.RemoveAll(Card.HasAbility);
            return options[UnityEngine.Random.Range(0, options.Count)];
        }
    }

    public class SpecialCardBehaviour : TriggerReceiver
    {
        /// <summary>The card this behaviour is attached to, also after the card is destroyed.</summary>
        public PlayableCard PlayableCard => gameObject?.components.OfType<PlayableCard>().FirstOrDefault();
    }

    public abstract class VariableStatBehaviour : SpecialCardBehaviour
    {
        public abstract SpecialStatIcon IconType { get; }
        public abstract int[] GetStatValues();
    }
}
