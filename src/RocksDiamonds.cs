using DiskCardGame;
using HarmonyLib;
using InscryptionAPI.Card;
using InscryptionAPI.Guid;
using InscryptionAPI.Triggers;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace RevenantMod
{
    //Makes a Recursive card draw out of a randomly drawn card
    [HarmonyPatch(typeof(CardDrawPiles), "DrawCardFromDeck")]
    class RecursivePatch
    {
        [HarmonyPrefix]
        static bool DrawRecursiveCard(ref CardInfo specificCard) //The reference parameter allows the patch to change the base value
        {
            RevenantMod.Log.LogInfo("Recursive start");//Log text
            // Only the log line belongs to the else. The code below still runs only in the draw
            // phase, because the if branch has already returned.
            if (TurnManager.Instance.PlayerPhase != TurnManager.PlayerTurnPhase.Draw)//Prevent triggering when card is not being drawn playside
                { return true; }
            else
                RevenantMod.Log.LogInfo("Recursive IsPlayerDraw");//Log text

                var DeckCards = CardDrawPiles.Instance.Deck.Cards;//Creates an easily readable DeckCards from the list of cards in the deck
                // A card counts only if it carries the mod with this singletonId. A card that has
                // the ability without that mod is never forced to the top. Find picks the first
                // match in deck order.
                if (DeckCards.Any(x => x.HasAbility(Recursive.ability) && x.Mods.Exists(a => a.singletonId == "torsavex:Recursive")))//if any cards that just returned to deck have the ability (and are your recursive card) 
                {
                    RevenantMod.Log.LogInfo("Recursive Exists");//Log text
                    specificCard = DeckCards.Find(x => x.HasAbility(Recursive.ability) && x.Mods.Exists(a => a.singletonId == "torsavex:Recursive"));//we get any cards with the ability and Recurse mod (yours) and draw the first one we find
                }

                return true;//returning true lets the game's own method run afterwards
            
        }
    }

    public class RelentlessRevenant : AbilityBehaviour //This ability turns adjacent cards into Revenants
    {
        public static Ability ability;
        public override Ability Ability => ability;

        public override bool RespondsToUpkeep(bool playerUpkeep)
        {
            // This fires on its owner's upkeep, for player and opponent cards alike.
            return Card.OpponentCard != playerUpkeep && !Card.Dead;//This means it only activates after the card is played and only on the player's turn (on their upkeep)
        }

        public override IEnumerator OnUpkeep(bool playerUpkeep)
        {
            yield return base.PreSuccessfulTriggerSequence();

            ViewManager.Instance.SwitchToView(View.Board, false, true);

            // Only a neighbour that is already the game's Revenant is left untouched.
            foreach (CardSlot slot in BoardManager.Instance.GetAdjacentSlots(Card.Slot).Where(slot => slot.Card != null && slot.Card.Info.name != "Revenant"))
            {//For every adjacent slot, if said slot has a card that is not a Revenant, do the following
                yield return slot.Card.TransformIntoCard(CardLoader.GetCardByName("Revenant"));//turn any card in adjacent slots into a Revenant
            }
            yield return new WaitForSeconds(0.5f);
            // The third argument of SwitchToView locked the view, and this releases it.
            ViewManager.Instance.Controller.LockState = ViewLockState.Unlocked;

            yield return base.LearnAbility(0.5f); //Ability successfully learned sequence, which takes a float parameter for how long it waits 
        }
    }

    public class SelfScaleDamage : AbilityBehaviour, IOnBellRung //This ability hurts its owner each time their bell is rung
    {
        public static Ability ability;
        public override Ability Ability => ability;

        public bool RespondsToBellRung(bool playerCombatPhase)
        {
            return Card.OpponentCard != playerCombatPhase && Card.OnBoard;//This means it only activates on the owner's combat phase and when on the board
        }
        public IEnumerator OnBellRung(bool playerCombatPhase)
        {
            yield return base.PreSuccessfulTriggerSequence();

            ViewManager.Instance.SwitchToView(View.Board, false, false);

            Card.Anim.StrongNegationEffect();
            yield return new WaitForSeconds(0.2f);

            // One point of damage goes onto the owner's side of the scale for every bell ring in
            // the owner's combat phase.
            yield return LifeManager.Instance.ShowDamageSequence(1, 1, !Card.OpponentCard, 0.125f, null, 0f, true);

            yield return base.LearnAbility(0.5f); //Ability successfully learned sequence, which takes a float parameter for how long it waits 
        }
    }

    public class SoothingMeadows : AbilityBehaviour //This ability heals every living card on the board at the start of its owner's turn
    {
        public static Ability ability;
        public override Ability Ability => ability;
        public override bool RespondsToUpkeep(bool playerUpkeep)
        {
            // This fires at the start of its owner's turn.
            return Card.OpponentCard != playerUpkeep && !Card.Dead;
        }
        public override IEnumerator OnUpkeep(bool playerUpkeep)
        {
            yield return base.PreSuccessfulTriggerSequence();

            ViewManager.Instance.SwitchToView(View.Board, false, true);

            // AllSlotsCopy covers both sides, so opponent cards are healed too.
            foreach (CardSlot slot in BoardManager.Instance.AllSlotsCopy.Where(slot => slot.Card != null && !slot.Card.Dead))
            {//For every slot, if said slot has living cards, do the following
                slot.Card.Anim.StrongNegationEffect();
                slot.Card.HealDamage(1);
            }
            yield return new WaitForSeconds(0.5f);
            ViewManager.Instance.Controller.LockState = ViewLockState.Unlocked;

            yield return base.LearnAbility(0.5f); //Ability successfully learned sequence, which takes a float parameter for how long it waits 
        }
    }
    public class SplittingCorpse : AbilityBehaviour //This ability splits the card into two cards when it dies in battle
    {
        public static Ability ability;
        public override Ability Ability => ability;

        public override bool RespondsToDie(bool wasSacrifice, PlayableCard killer)
        {
            // The killer is ignored, so any death that is not a sacrifice triggers the split.
            return !wasSacrifice;//only activate when killed by battle
        }
        public override IEnumerator OnDie(bool wasSacrifice, PlayableCard killer)
        {
            yield return PreSuccessfulTriggerSequence(); //Required for all abilities

            ViewManager.Instance.SwitchToView(View.Board, false, true);

            // Grabs a card left and right, uses a method to give them this card's other abilities, and spawns them on the board or in the hand if there is no open space
            CardSlot toLeft = Singleton<BoardManager>.Instance.GetAdjacent(Card.Slot, true);
            CardSlot toRight = Singleton<BoardManager>.Instance.GetAdjacent(Card.Slot, false);
            CardInfo cardLeft = ModifySpawnedCard(CardLoader.GetCardByName("RevenantMod_DysmorphiaLeft"));
            CardInfo cardRight = ModifySpawnedCard(CardLoader.GetCardByName("RevenantMod_DysmorphiaRight"));
            // A neighbour is null at the edge of the row, and it counts only when it is also
            // empty.
            bool toLeftValid = toLeft != null && toLeft.Card == null;
            bool toRightValid = toRight != null && toRight.Card == null;
            // If both neighbours are free, the halves take them. If only one is free, the dying
            // card's own slot takes the other half.
            if (toLeftValid && toRightValid)
            {
                yield return Singleton<BoardManager>.Instance.CreateCardInSlot(cardLeft, toLeft);
                yield return new WaitForSeconds(0.1f);
                yield return Singleton<BoardManager>.Instance.CreateCardInSlot(cardRight, toRight);

            }

            else if (toLeftValid)
            {
                yield return Singleton<BoardManager>.Instance.CreateCardInSlot(cardLeft, toLeft);
                yield return new WaitForSeconds(0.1f);
                yield return Singleton<BoardManager>.Instance.CreateCardInSlot(cardRight, Card.Slot);

            }
            else if (toRightValid)
            {
                yield return Singleton<BoardManager>.Instance.CreateCardInSlot(cardLeft, Card.Slot);
                yield return new WaitForSeconds(0.1f);
                yield return Singleton<BoardManager>.Instance.CreateCardInSlot(cardRight, toRight);

            }
            else
            {
                // When neither neighbour is free, the left half takes the dying card's slot only
                // if it has already been vacated, and otherwise goes to the hand. The right half
                // always goes to the hand.
                if (Card.Slot.Card == null)
                    yield return Singleton<BoardManager>.Instance.CreateCardInSlot(cardLeft, Card.Slot);
                else
                    yield return Singleton<CardSpawner>.Instance.SpawnCardToHand(cardLeft);
                yield return new WaitForSeconds(0.1f);
                // The view changes to the default one so the hand is visible when the cards arrive
                // there.
                ViewManager.Instance.SwitchToView(View.Default, false, true);
                yield return Singleton<CardSpawner>.Instance.SpawnCardToHand(cardRight);
                yield return new WaitForSeconds(0.5f);
            }

            ViewManager.Instance.Controller.LockState = ViewLockState.Unlocked;

            yield return base.LearnAbility(0.5f);
        }
        private CardInfo ModifySpawnedCard(CardInfo card)//Hands this card's other abilities (at most 4) off to the dysmorphia phantoms
        {
            List<Ability> abilities = base.Card.Info.Abilities;
            foreach (CardModificationInfo temporaryMod in base.Card.TemporaryMods){abilities.AddRange(temporaryMod.abilities);}
            // Every copy of this ability is dropped so the spawned halves never split again.
            abilities.RemoveAll(x => x == Ability);
            // The cap keeps the first three and the last ability. With 6 abilities, indices 3 and
            // 4 are removed and 4 remain.
            if (abilities.Count > 4) { abilities.RemoveRange(3, abilities.Count - 4); }
            card.Mods.Add(new CardModificationInfo
            {
                abilities = abilities
            });
            return card;
        }
    }
    public class Torpid : AbilityBehaviour, IGetAttackingSlots
    {//This card's slot never attacks.
        public static Ability ability;
        public override Ability Ability => ability;

        public bool RespondsToGetAttackingSlots(bool playerIsAttacker, List<CardSlot> originalSlots, List<CardSlot> currentSlots)
        {
            return true;//always returns true since it gets activated all the time
        }

        public List<CardSlot> GetAttackingSlots(bool playerIsAttacker, List<CardSlot> originalSlots, List<CardSlot> currentSlots)
        {

            // The negation animation plays every time attacking slots are gathered, on either
            // side's turn.
            Card.Anim.StrongNegationEffect();
            // If this slot is not among the attackers, as on the other side's turn, Remove leaves
            // the list unchanged.
            currentSlots.Remove(base.Card.Slot);//just remove its own slot from the attacking slots

            return currentSlots;

        }


        public int TriggerPriority(bool playerIsAttacker, List<CardSlot> originalSlots)
        {
            return 0;
        }
    }
    public class BellAttack : VariableStatBehaviour //Gets attack for every living card on the board with "bell" in its name
    {
        public static SpecialStatIcon icon;

        public static SpecialStatIcon Icon => icon;

        public override SpecialStatIcon IconType => Icon;

        public override int[] GetStatValues()
        {
            int value = 0;
            // The match is case-insensitive and covers both sides, including this card if its own
            // name matches. With two living "bell" cards, attack is 2.
            foreach (CardSlot s in BoardManager.Instance.AllSlotsCopy.Where(slot => slot.Card != null && !slot.Card.Dead && slot.Card.Info.name.ToLowerInvariant().Contains("bell")))
            {
                value += 1;
            }
            // The first value is attack and the second is health, so health never changes.
            return new int[] { value, 0 };
        }
    }

    public class DiggerAttack : VariableStatBehaviour //Gets attack for every ability on the board with "dig" in its rulebook name
    {
        public static SpecialStatIcon icon;

        public static SpecialStatIcon Icon => icon;

        public override SpecialStatIcon IconType => Icon;

        public override int[] GetStatValues()
        {
            int value = 0;
            foreach (CardSlot s in BoardManager.Instance.AllSlotsCopy.Where(slot => slot.Card != null && !slot.Card.Dead))
            {
                // Each matching ability is counted, so one card with two "dig" abilities adds 2.
                value += s.Card.AllAbilities().FindAll(a => AbilitiesUtil.GetInfo(a).rulebookName.ToLowerInvariant().Contains("dig")).Count;
            }
            return new int[] { value, 0 };
        }
    }

    public class InochiCalamity : SpecialCardBehaviour
    {
        private const string PluginPrefix = "RevenantMod";
        private const string abilityName = "InochiCalamity";
        public static readonly SpecialTriggeredAbility Curse = SpecialTriggeredAbilityManager.Add(PluginPrefix, "Calamity Awaits.", typeof(InochiCalamity)).Id;

        public static SpecialTriggeredAbility specialAbility;
        public static SpecialTriggeredAbilityManager.FullSpecialTriggeredAbility FullSpecial;
        public SpecialTriggeredAbility SpecialAbility => specialAbility;

        private bool hammer = false;
        public override bool RespondsToOtherCardDealtDamage(PlayableCard attacker, int amount, PlayableCard target)
        {
            // Only damage with no attacker and an amount of 90 or more aimed at this card arms the
            // curse. Hammer stays set on this instance until the card dies.
            return attacker == null && amount >= 90 && target == base.PlayableCard;//damage of 90 or more without an attacker triggers it
        }
        public override IEnumerator OnOtherCardDealtDamage(PlayableCard attacker, int amount, PlayableCard target)//on trigger, curse yourself
        {
            hammer = true;
            yield return Singleton<TextDisplayer>.Instance.ShowUntilInput("You... you will pay for this.", -2.5f, 0.5f);
        }
        public override bool RespondsToDie(bool wasSacrifice, PlayableCard killer)
        {
            return true;
        }
        public override IEnumerator OnDie(bool wasSacrifice, PlayableCard killer)
        {
            if (Singleton<ViewManager>.Instance.CurrentView != View.Hand)
            {
                yield return new WaitForSeconds(0.1f);
                Singleton<ViewManager>.Instance.SwitchToView(View.Hand, false, false);
                yield return new WaitForSeconds(0.1f);
            }
            yield return Singleton<TextDisplayer>.Instance.ShowUntilInput("Oh Dear... Calamity Awaits.", -2.5f, 0.5f);

            CardInfo info = CardLoader.GetCardByName("RevenantMod_InochiDark");
            // The dark card gets a new list holding the same modifications as the dying card.
            info.Mods = new List<CardModificationInfo>(base.PlayableCard.Info.Mods);

            Singleton<ViewManager>.Instance.SwitchToView(View.Default, false, true);
            yield return Singleton<CardSpawner>.Instance.SpawnCardToHand(info, 0.25f);
            yield return new WaitForSeconds(0.5f);
            Singleton<ViewManager>.Instance.Controller.LockState = ViewLockState.Unlocked;
            if (hammer)
            {
                yield return new WaitForSeconds(0.2f);
                // FindAll returns a new list, so removing cards from the hand does not disturb
                // this loop. It leaves out only the card being placed, so the dark card just
                // spawned is removed along with the rest of the hand.
                List<PlayableCard> list = Singleton<PlayerHand>.Instance.CardsInHand.FindAll((PlayableCard x) => x != Singleton<PlayerHand>.Instance.ChoosingSlotCard);
                while (list.Count > 0)
                {
                    list[0].SetInteractionEnabled(false);
                    list[0].Anim.PlayDeathAnimation(true);
                    // Destruction is delayed by one second so the death animation can play. The
                    // card leaves the hand at once.
                    UnityEngine.Object.Destroy(list[0].gameObject, 1f);
                    Singleton<PlayerHand>.Instance.RemoveCardFromHand(list[0]);
                    list.RemoveAt(0);
                }
            }
        }
        public override bool RespondsToUpkeep(bool playerUpkeep)
        {
            return base.PlayableCard.OpponentCard != playerUpkeep;
        }
        public override IEnumerator OnUpkeep(bool playerUpkeep)
        {
            // At the owner's upkeep, health of 5 or more kills the card with itself as killer and
            // wasSacrifice false. This runs OnDie, which spawns the dark card into the hand.
            if (base.PlayableCard.Health > 4)
                yield return base.PlayableCard.Die(false, base.PlayableCard);
            yield break;
        }
    }
}
