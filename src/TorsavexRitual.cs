/*
 * Card behaviour that watches its own side of the board for a three-card combination. When the
 * combination is complete, it runs a ritual cutscene that trades those cards and itself for a
 * Torsavex card. Each time this card or another card on the same side resolves, CheckForOtherCards
 * scans the other occupied slots for the Undertaker, Undead Civilian and Undead Village, showing a
 * hint for each once per run. With all three present, RitualSequence removes the four cards from
 * the deck and kills them in turn. It then adds Torsavex to the deck and hand and sets the unlock
 * flag. Nothing happens once the deck already holds Torsavex.
 */
using DiskCardGame;
using InscryptionAPI.Card;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace RevenantMod
{
    public class TorsavexRitual : SpecialCardBehaviour
    {
        private const string PluginPrefix = "RevenantMod";
        private const string abilityName = "TorsavexRitual";

        /// <summary>
        /// Registered during static initialisation under the RevenantMod prefix.
        /// </summary>
        public static readonly SpecialTriggeredAbility Ritual = SpecialTriggeredAbilityManager.Add(PluginPrefix, abilityName, typeof(TorsavexRitual)).Id;
        public static SpecialTriggeredAbility specialAbility;
        public static SpecialTriggeredAbilityManager.FullSpecialTriggeredAbility FullSpecial;

        public SpecialTriggeredAbility SpecialAbility
        {
            get
            {
                return specialAbility;
            }
        }

        /// <summary>
        /// Checks both when this card lands and when a card on its own side lands, so the order in
        /// which the four cards are played does not matter.
        /// </summary>
        public override bool RespondsToResolveOnBoard() => true;
        public override bool RespondsToOtherCardResolve(PlayableCard otherCard) => otherCard.OpponentCard == PlayableCard.OpponentCard;
        public override IEnumerator OnResolveOnBoard() => CheckForOtherCards();
        public override IEnumerator OnOtherCardResolve(PlayableCard otherCard) => CheckForOtherCards();

        /// <summary>
        /// The ritual happens only once per deck: once a card named "RevenantMod_Torsavex" is in the
        /// player's deck, every check stops here.
        /// </summary>
        public static bool OwnsTorsavex => RunState.Run.playerDeck.Cards.Exists((CardInfo x) => x.name == "RevenantMod_Torsavex");
        /// <summary>
        /// Picks the slot list for the given side of the board.
        /// </summary>
        public static List<CardSlot> GetSlotsCopy(bool isOpponentCard) => isOpponentCard ? Singleton<BoardManager>.Instance.OpponentSlotsCopy : Singleton<BoardManager>.Instance.PlayerSlotsCopy;

        /// <summary>
        /// Yields a hint dialogue the first time each part is seen in a run, then starts the ritual
        /// only if all three parts were found in the same scan.
        /// </summary>
        private IEnumerator CheckForOtherCards()
        {
            // If the player already owns the giant snake, Return
            if (OwnsTorsavex)
            {
                RevenantMod.Log.LogDebug("Player already has Torsavex.");
                yield break;
            }

            // Select opponent's Slots with a card on it
            CardSlot takerSlot = null;
            // Each slot stays null until a matching card is seen; if two slots hold the same card
            // name, the later slot in the list is the one kept.
            CardSlot civilianSlot = null;
            CardSlot villageSlot = null;
            // Only occupied slots are scanned.
            foreach (CardSlot slot in from s in GetSlotsCopy(PlayableCard.OpponentCard) where s.Card != null select s)
                // If it is not this card's slot
                if (slot != PlayableCard.Slot)
                {
                    // If the Card is Undertaker
                    if (slot.Card.Info.name == "RevenantMod_Undertaker")
                    {
                        RevenantMod.Log.LogDebug("Player has Undertaker.");

                        // Say this line once
                        if (!RevenantSaveManager.TriggeredTakerHint)
                        {
                            yield return Singleton<TextDisplayer>.Instance.ShowUntilInput("Hecatomb the village you once lived.", -2.5f, 0.5f, Emotion.Neutral, TextDisplayer.LetterAnimation.None, DialogueEvent.Speaker.Single, null, true);
                            // The flag is set after the dialogue is dismissed, so the hint shows
                            // at most once per run.
                            RevenantSaveManager.TriggeredTakerHint = true;
                        }

                        // Save it for later
                        takerSlot = slot;
                    }
                    // If the Card is Undead Civilian
                    else if (slot.Card.Info.name == "RevenantMod_UndeadCivilian")
                    {
                        RevenantMod.Log.LogDebug("Player has UndeadCivilian.");

                        // Say this line once
                        if (!RevenantSaveManager.TriggeredCivilianHint)
                        {
                            yield return Singleton<TextDisplayer>.Instance.ShowUntilInput("Seak for the shovel that digs forever.", -2.5f, 0.5f, Emotion.Neutral, TextDisplayer.LetterAnimation.None, DialogueEvent.Speaker.Single, null, true);
                            RevenantSaveManager.TriggeredCivilianHint = true;
                        }

                        // Save it for later
                        civilianSlot = slot;
                    }
                    // If the Card is Undead Village
                    else if (slot.Card.Info.name == "RevenantMod_UndeadVillage")
                    {
                        RevenantMod.Log.LogDebug("Player has UndeadVillage.");

                        // Say this line once
                        if (!RevenantSaveManager.TriggeredVillageHint)
                        {
                            yield return Singleton<TextDisplayer>.Instance.ShowUntilInput("Bring me the lost one with a spark in hand.", -2.5f, 0.5f, Emotion.Neutral, TextDisplayer.LetterAnimation.None, DialogueEvent.Speaker.Single, null, true);
                            RevenantSaveManager.TriggeredVillageHint = true;
                        }

                        // Save it for later
                        villageSlot = slot;
                    }
                }

            // Check if ALL PARTS MET
            if (takerSlot != null &&
                civilianSlot != null &&
                villageSlot != null)
                yield return RitualSequence(takerSlot.Card, civilianSlot.Card, villageSlot.Card);
            // Else Return Nothing
            else
                yield break;
        }

        // Sacrificial Ritual Cutscene
        private IEnumerator RitualSequence(PlayableCard taker, PlayableCard civilian, PlayableCard village)
        {
            yield return new WaitForSeconds(0.5f);

            // Checked again after the half-second wait, before anything is removed.
            if (!OwnsTorsavex)
            {
                yield return new WaitForSeconds(0.4f);
                // The view moves to the boss skull for the first line and back to the board for
                // the second.
                Singleton<ViewManager>.Instance.SwitchToView(View.BossSkull, false, true);
                yield return Singleton<TextDisplayer>.Instance.ShowUntilInput("Compelled by the beckoning of an ancient entity,", -2.5f, 0.5f, Emotion.Neutral, TextDisplayer.LetterAnimation.None, DialogueEvent.Speaker.Single, null, true);

                yield return new WaitForSeconds(0.5f);
                Singleton<ViewManager>.Instance.SwitchToView(View.Board, false);
                yield return Singleton<TextDisplayer>.Instance.ShowUntilInput("a forbidden ritual has been initiated.", -2.5f, 0.5f, Emotion.Neutral, TextDisplayer.LetterAnimation.None, DialogueEvent.Speaker.Single, null, true);

                yield return new WaitForSeconds(0.2f);
                // Removes all four cards from the run's deck before they die, so the ritual
                // consumes them beyond this battle.
                RunState.Run.playerDeck.RemoveCard(taker.Info);
                RunState.Run.playerDeck.RemoveCard(civilian.Info);
                RunState.Run.playerDeck.RemoveCard(village.Info);
                RunState.Run.playerDeck.RemoveCard(PlayableCard.Info);

                taker.Anim.StrongNegationEffect();
                yield return new WaitForSeconds(0.2f);
                // Each Die(false) passes through the PlayableCard.Die postfix, so every sacrificed
                // card is also added to the graveyard list as a non-sacrifice death; the four
                // deaths run one after another.
                yield return taker.Die(false);

                yield return new WaitForSeconds(0.2f);
                civilian.Anim.StrongNegationEffect();
                yield return new WaitForSeconds(0.2f);
                yield return civilian.Die(false);

                yield return new WaitForSeconds(0.2f);
                village.Anim.StrongNegationEffect();
                yield return new WaitForSeconds(0.2f);
                yield return village.Die(false);

                yield return new WaitForSeconds(0.2f);
                PlayableCard.Anim.StrongNegationEffect();
                yield return new WaitForSeconds(0.2f);
                yield return PlayableCard.Die(false);

                yield return new WaitForSeconds(0.2f);
                yield return Singleton<TextDisplayer>.Instance.ShowUntilInput("The pain reaches the ancient great serpent of death.", -2.5f, 0.5f, Emotion.Neutral, TextDisplayer.LetterAnimation.None, DialogueEvent.Speaker.Single, null, true);
                yield return new WaitForSeconds(0.2f);
                yield return Singleton<TextDisplayer>.Instance.ShowUntilInput("Sacrifices must be made.", -2.5f, 0.5f, Emotion.Neutral, TextDisplayer.LetterAnimation.None, DialogueEvent.Speaker.Single, null, true);
                yield return new WaitForSeconds(0.2f);

                Singleton<ViewManager>.Instance.SwitchToView(View.Default, false);
                // Torsavex is both added to the deck and spawned into hand, so it is available in
                // this battle and kept afterwards.
                CardInfo info = CardLoader.GetCardByName("RevenantMod_Torsavex");
                RunState.Run.playerDeck.AddCard(info);
                // The zero costs are set on the info that is spawned to hand next.
                info.bonesCost = 0;
                info.energyCost = 0;
                // Glitch, shake and hum play together as the card appears.
                Singleton<UIManager>.Instance.Effects.GetEffect<ScreenGlitchEffect>().SetIntensity(1f, 1f);
                Singleton<CameraEffects>.Instance.Shake(0.1f, 1f);
                AudioController.Instance.PlaySound2D("broken_hum", MixerGroup.None, 1f, 0f, null, null, null, null, false);
                // The hand spawn is awaited, so the unlock flag is set only after the card
                // arrives.
                yield return Singleton<CardSpawner>.Instance.SpawnCardToHand(info, null, 0.25f, null);

                // Set Ritual Won
                RevenantSaveManager.UnlockRitualDeck = true;
                yield return new WaitForSeconds(0.2f);
                // Unlocks the camera view so the player regains control after the cutscene's view
                // switches.
                Singleton<ViewManager>.Instance.Controller.LockState = ViewLockState.Unlocked;
            }
        }
    }
}
