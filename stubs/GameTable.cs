// Stand-in for the card game's table (DiskCardGame and the game's global types): the board, the
// managers the plug-in reaches, the run deck and save file, and the calls that drive a battle
// (set and end a table, play cards, run the turn phases, queue the player's picks).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using DiskCardGame;
using InscryptionAPI.Triggers;
using UnityEngine;

/// <summary>Instance is the live component of type T (or a subclass) made last, else null.</summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    public static T Instance => SingletonRegistry.made.OfType<T>().LastOrDefault(x => !x.destroyed);
    protected Singleton() { SingletonRegistry.made.Add(this); }
}

internal static class SingletonRegistry
{
    internal static readonly List<MonoBehaviour> made = new();
}

public enum MixerGroup { None, TableObjectsSFX }

public class AudioController : Singleton<AudioController>
{
    public void PlaySound2D(string soundId, MixerGroup group = MixerGroup.None, float volume = 1f, float skipToTime = 0f,
        object pitch = null, object repetition = null, object randomization = null, object distortion = null, bool looping = false) { }
}

public static class ResourceBank
{
    /// <summary>A blank asset named by its path.</summary>
    public static T Get<T>(string pathName) where T : UnityEngine.Object, new() => new T { name = pathName };
}

public class RunState
{
    public static RunState Run { get; } = new();
    public DeckInfo playerDeck = new();
}

public class SaveManager
{
    public static SaveFile SaveFile { get; } = new();
}

public class SaveFile
{
    public bool IsPart1 => true;
}

namespace DiskCardGame
{
    public enum View { Default, Board, BossSkull, Deck, Hand }
    public enum ViewLockState { Locked, Unlocked }
    public enum Emotion { Neutral }

    public class DialogueEvent
    {
        public enum Speaker { Single }
    }

    /// <summary>The cards of a run's deck.</summary>
    public class DeckInfo
    {
        public List<CardInfo> Cards { get; } = new();
        public void AddCard(CardInfo card) => Cards.Add(card);
        public void RemoveCard(CardInfo card) => Cards.Remove(card);
    }

    public class CardSlot
    {
        public CardSlot(bool isPlayerSlot, int index)
        {
            IsPlayerSlot = isPlayerSlot;
            Index = index;
        }
        public PlayableCard Card { get; internal set; }
        public CardSlot opposingSlot;
        public bool IsPlayerSlot { get; }
        public int Index { get; }
    }

    public class SelectableCard : MonoBehaviour
    {
        public CardInfo Info { get; internal set; }
    }

    public class CardSelector
    {
        /// <summary>The player's choice among the cards: the oldest queued card pick, else the first card.</summary>
        public IEnumerator SelectCardFrom(List<CardInfo> cards, CardPile pile, Action<SelectableCard> cardSelectedCallback, Func<bool> cancelCondition = null, bool forPositiveEffect = true)
        {
            if (cards.Count == 0)
                yield break;
            CardInfo chosen = Table.TakePick(cards);
            SelectableCard selectable = new GameObject(chosen.name).AddComponent<SelectableCard>();
            selectable.Info = chosen;
            cardSelectedCallback(selectable);
        }
    }

    public class BoardManager : Singleton<BoardManager>
    {
        private readonly List<CardSlot> playerSlots = new();
        private readonly List<CardSlot> opponentSlots = new();

        public BoardManager()
        {
            for (int i = 0; i < 4; i++)
            {
                CardSlot player = new(true, i), opponent = new(false, i);
                player.opposingSlot = opponent;
                opponent.opposingSlot = player;
                playerSlots.Add(player);
                opponentSlots.Add(opponent);
            }
        }

        public CardSelector CardSelector { get; } = new();
        public List<CardSlot> PlayerSlotsCopy => new(playerSlots);
        public List<CardSlot> OpponentSlotsCopy => new(opponentSlots);
        public List<CardSlot> AllSlotsCopy => playerSlots.Concat(opponentSlots).ToList();

        public CardSlot GetAdjacent(CardSlot slot, bool adjacentOnLeft)
        {
            List<CardSlot> row = slot.IsPlayerSlot ? playerSlots : opponentSlots;
            int index = slot.Index + (adjacentOnLeft ? -1 : 1);
            return index >= 0 && index < row.Count ? row[index] : null;
        }

        public List<CardSlot> GetAdjacentSlots(CardSlot slot) =>
            new[] { GetAdjacent(slot, true), GetAdjacent(slot, false) }.Where(s => s != null).ToList();

        /// <summary>Makes a card of that row's side and resolves it in the slot.</summary>
        public IEnumerator CreateCardInSlot(CardInfo info, CardSlot slot)
        {
            yield return ResolveCardOnBoard(PlayableCard.Create(info, !slot.IsPlayerSlot), slot);
        }

        /// <summary>
        /// Driving the host: takes the card from the hand (if there), puts it in the slot, sends
        /// ResolveOnBoard to it and OtherCardResolve to the others.
        /// </summary>
        public IEnumerator ResolveCardOnBoard(PlayableCard card, CardSlot slot)
        {
            Singleton<PlayerHand>.Instance.RemoveCardFromHand(card);
            card.Slot = slot;
            slot.Card = card;
            yield return card.TriggerHandler.Trigger<TriggerReceiver>(r => r.RespondsToResolveOnBoard(), r => r.OnResolveOnBoard());
            yield return BoardTriggers.Run<TriggerReceiver>(r => r.RespondsToOtherCardResolve(card), r => r.OnOtherCardResolve(card), card);
        }

        /// <summary>A choice of target slot: the player's takes the oldest queued slot pick among them, else the first; an opponent's takes the first.</summary>
        public IEnumerator ChooseTarget(List<CardSlot> validTargets, bool byOpponent, Action<CardSlot> targetSelectedCallback)
        {
            targetSelectedCallback(byOpponent ? validTargets[0] : Table.TakePick(validTargets));
            yield break;
        }
    }

    public class BoardManager3D : BoardManager
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Initialize() { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CleanUp() { }
    }

    public class ViewController
    {
        public ViewLockState LockState = ViewLockState.Unlocked;
    }

    public class ViewManager : Singleton<ViewManager>
    {
        public View CurrentView { get; private set; } = View.Default;
        public ViewController Controller { get; } = new();
        public void SwitchToView(View view, bool immediate = false, bool lockAfter = false)
        {
            CurrentView = view;
            if (lockAfter)
                Controller.LockState = ViewLockState.Locked;
        }
    }

    /// <summary>The player's bones, energy and max energy (at most 6).</summary>
    public class ResourcesManager : Singleton<ResourcesManager>
    {
        public int PlayerBones { get; internal set; }
        public int PlayerEnergy { get; internal set; }
        public int PlayerMaxEnergy { get; internal set; }
        public bool EnergyAtMax => PlayerMaxEnergy >= 6;

        public IEnumerator AddBones(int amount, CardSlot slot = null)
        {
            PlayerBones += amount;
            yield break;
        }
        public IEnumerator AddMaxEnergy(int amount)
        {
            PlayerMaxEnergy = Math.Min(6, PlayerMaxEnergy + amount);
            yield break;
        }
        public IEnumerator AddEnergy(int amount)
        {
            PlayerEnergy = Math.Min(PlayerMaxEnergy, PlayerEnergy + amount);
            yield break;
        }
        public IEnumerator SpendEnergy(int amount)
        {
            PlayerEnergy = Math.Max(0, PlayerEnergy - amount);
            yield break;
        }
    }

    public class CombatPhaseManager
    {
        /// <summary>
        /// The card in attackingSlot hits the card opposite for its attack, unless it flies over a
        /// card without Reach or the slot is empty: then that side takes the damage on the scale.
        /// </summary>
        public IEnumerator SlotAttackSlot(CardSlot attackingSlot, CardSlot opposingSlot)
        {
            PlayableCard attacker = attackingSlot.Card;
            if (!attacker || attacker.Attack <= 0)
                yield break;
            PlayableCard target = opposingSlot.Card;
            if (!target || (attacker.HasAbility(Ability.Flying) && !target.HasAbility(Ability.Reach)))
                yield return LifeManager.Instance.ShowDamageSequence(attacker.Attack, attacker.Attack, opposingSlot.IsPlayerSlot);
            else
                yield return target.TakeDamage(attacker.Attack, attacker);
        }
    }

    public class TurnManager : Singleton<TurnManager>
    {
        public enum PlayerTurnPhase { Draw, Main }
        public PlayerTurnPhase PlayerPhase { get; private set; } = PlayerTurnPhase.Main;
        public CombatPhaseManager CombatPhaseManager { get; } = new();

        /// <summary>Driving the host: Upkeep to every card on the board.</summary>
        public void DoUpkeep(bool playerUpkeep) =>
            StartCoroutine(BoardTriggers.Run<TriggerReceiver>(r => r.RespondsToUpkeep(playerUpkeep), r => r.OnUpkeep(playerUpkeep)));

        /// <summary>Driving the host: the player's draw phase draws one card from the deck.</summary>
        public void DoPlayerDraw()
        {
            PlayerPhase = PlayerTurnPhase.Draw;
            StartCoroutine(CardDrawPiles.Instance.DrawCardFromDeck());
            PlayerPhase = PlayerTurnPhase.Main;
        }

        /// <summary>Driving the host: the bell rings, then each attacking slot attacks the slot opposite.</summary>
        public void DoCombat(bool playerIsAttacker) => StartCoroutine(Combat(playerIsAttacker));

        private IEnumerator Combat(bool playerIsAttacker)
        {
            yield return BoardTriggers.Run<IOnBellRung>(r => r.RespondsToBellRung(playerIsAttacker), r => r.OnBellRung(playerIsAttacker));
            BoardManager board = BoardManager.Instance;
            List<CardSlot> original = (playerIsAttacker ? board.PlayerSlotsCopy : board.OpponentSlotsCopy).FindAll(s => s.Card && s.Card.Attack > 0);
            List<CardSlot> current = new(original);
            foreach (IGetAttackingSlots receiver in BoardTriggers.CardsOnBoard().SelectMany(c => c.gameObject.GetComponents<IGetAttackingSlots>())
                .OrderBy(r => r.TriggerPriority(playerIsAttacker, original)).ToList())
                if (receiver.RespondsToGetAttackingSlots(playerIsAttacker, original, current))
                    current = receiver.GetAttackingSlots(playerIsAttacker, original, current);
            foreach (CardSlot slot in current)
                yield return CombatPhaseManager.SlotAttackSlot(slot, slot.opposingSlot);
        }

        /// <summary>Driving the host: TurnEnd to every card on the board.</summary>
        public void DoTurnEnd(bool playerTurnEnd) =>
            StartCoroutine(BoardTriggers.Run<TriggerReceiver>(r => r.RespondsToTurnEnd(playerTurnEnd), r => r.OnTurnEnd(playerTurnEnd)));
    }

    /// <summary>The damage each side has taken on the scale.</summary>
    public class LifeManager : Singleton<LifeManager>
    {
        public int PlayerDamage { get; private set; }
        public int OpponentDamage { get; private set; }
        public IEnumerator ShowDamageSequence(int damage, int numWeights, bool toPlayer, float waitAfter = 0.125f, GameObject alternateWeightPrefab = null, float waitBeforeCalcDamage = 0f, bool changeView = true)
        {
            if (toPlayer)
                PlayerDamage += damage;
            else
                OpponentDamage += damage;
            yield break;
        }
    }

    public class PlayerHand : Singleton<PlayerHand>
    {
        public List<PlayableCard> CardsInHand { get; } = new();
        public PlayableCard ChoosingSlotCard { get; internal set; }
        public void RemoveCardFromHand(PlayableCard card) => CardsInHand.Remove(card);
    }

    public class CardSpawner : Singleton<CardSpawner>
    {
        public IEnumerator SpawnCardToHand(CardInfo info, float onDrawnTriggerDelay = 0f) => SpawnCardToHand(info, null, onDrawnTriggerDelay);

        /// <summary>Makes a player card with the info and temporary mods and puts it in the hand.</summary>
        public IEnumerator SpawnCardToHand(CardInfo info, List<CardModificationInfo> temporaryMods, float onDrawnTriggerDelay = 0f, Action<PlayableCard> cardSpawnedCallback = null)
        {
            PlayableCard card = PlayableCard.Create(info, false, temporaryMods);
            Singleton<PlayerHand>.Instance.CardsInHand.Add(card);
            cardSpawnedCallback?.Invoke(card);
            yield break;
        }
    }

    /// <summary>The draw pile, in draw order.</summary>
    public class Deck
    {
        public List<CardInfo> Cards { get; } = new();
        public void AddCard(CardInfo card) => Cards.Add(card);
    }

    public class CardDrawPiles : Singleton<CardDrawPiles>
    {
        public Deck Deck { get; } = new();

        /// <summary>Takes that card, else the first, from the deck into the hand.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerator DrawCardFromDeck(CardInfo specificCard = null)
        {
            if (Deck.Cards.Count == 0)
                yield break;
            CardInfo card = specificCard ?? Deck.Cards[0];
            Deck.Cards.Remove(card);
            yield return Singleton<CardSpawner>.Instance.SpawnCardToHand(card);
        }
    }

    /// <summary>The pile of card objects on the table; it has no effect on the game.</summary>
    public class CardPile : MonoBehaviour
    {
        public List<GameObject> cards = new();
        public float cardYSpacing = 0.01f;

        public void Draw()
        {
            if (cards.Count > 0)
            {
                Destroy(cards[cards.Count - 1]);
                cards.RemoveAt(cards.Count - 1);
            }
        }

        public GameObject CreateCard()
        {
            GameObject card = new("PileCard");
            cards.Add(card);
            return card;
        }

        public void MoveCardToPile(PlayableCard card, bool flipFaceDown, float delay, float yPosition) { }
        public Vector3 GetRandomCardEulers(float range) => new(0f, UnityEngine.Random.Range(-(int)range, (int)range + 1), 0f);
    }

    public class CardDrawPiles3D : CardDrawPiles
    {
        public static new CardDrawPiles3D Instance => Singleton<CardDrawPiles3D>.Instance;
        public CardPile Pile { get; private set; }
        private void Awake() => Pile = gameObject.AddComponent<CardPile>();
    }

    public class TextDisplayer : Singleton<TextDisplayer>
    {
        public enum LetterAnimation { None }

        /// <summary>Writes the line to standard output.</summary>
        public IEnumerator ShowUntilInput(string message, float effectFOVOffset = -2.5f, float effectEyelidIntensity = 0.5f, Emotion emotion = Emotion.Neutral,
            LetterAnimation letterAnimation = LetterAnimation.None, DialogueEvent.Speaker speaker = DialogueEvent.Speaker.Single, string[] formatStrings = null, bool obeyTimescale = true)
        {
            Console.WriteLine(message);
            yield break;
        }
    }

    public class ScreenGlitchEffect
    {
        public void SetIntensity(float intensity, float duration) { }
    }

    public class UIEffects
    {
        public T GetEffect<T>() where T : new() => new T();
    }

    public class UIManager : Singleton<UIManager>
    {
        public UIEffects Effects { get; } = new();
    }

    public class CameraEffects : Singleton<CameraEffects>
    {
        public void Shake(float intensity, float duration) { }
    }

    /// <summary>Driving the host: sets and ends a table for a battle, and queues the player's picks.</summary>
    public static class Table
    {
        private static readonly List<object> picks = new();

        /// <summary>
        /// Puts every manager on one new GameObject, fills the draw pile with the run deck's own
        /// CardInfo objects, and initializes the board.
        /// </summary>
        public static BoardManager3D Set()
        {
            GameObject table = new("Table");
            foreach (Type manager in new[] { typeof(ResourcesManager), typeof(TurnManager), typeof(ViewManager), typeof(PlayerHand), typeof(CardDrawPiles3D),
                typeof(CardSpawner), typeof(TextDisplayer), typeof(LifeManager), typeof(UIManager), typeof(CameraEffects), typeof(AudioController) })
                table.AddComponent(manager);
            CardDrawPiles.Instance.Deck.Cards.AddRange(RunState.Run.playerDeck.Cards);
            BoardManager3D board = table.AddComponent<BoardManager3D>();
            board.Initialize();
            return board;
        }

        /// <summary>Cleans up the board, destroys the table and forgets unused picks.</summary>
        public static void End()
        {
            BoardManager3D board = (BoardManager3D)BoardManager.Instance;
            board.CleanUp();
            UnityEngine.Object.Destroy(board.gameObject);
            picks.Clear();
        }

        /// <summary>Queues the player's pick of a card, by name.</summary>
        public static void Pick(string cardName) => picks.Add(cardName);

        /// <summary>Queues the player's pick of a slot.</summary>
        public static void Pick(CardSlot slot) => picks.Add(slot);

        internal static CardInfo TakePick(List<CardInfo> options)
        {
            string pick = (string)picks.Find(p => p is string);
            picks.Remove(pick);
            return options.Find(o => o.name == pick) ?? options[0];
        }

        internal static CardSlot TakePick(List<CardSlot> options)
        {
            CardSlot pick = (CardSlot)picks.Find(p => p is CardSlot);
            picks.Remove(pick);
            return options.Contains(pick) ? pick : options[0];
        }
    }
}
