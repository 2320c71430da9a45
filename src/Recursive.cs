/*
 * Returns a dying card to the deck. In the pre-death animation the card turns face down.
 * OnModifyDeadCard adds a copy of the card's info to the deck, tagged with a singleton mod. OnDie,
 * on the 3D board only, moves the card object onto the draw pile and adds a new pile card there.
 */
using DiskCardGame;
using System.Collections;
using UnityEngine;

namespace RevenantMod
{
    public class Recursive : AbilityBehaviour, IModifyDeadCard
    {
        public static Ability ability;
        public override Ability Ability => ability;

        public override bool RespondsToPreDeathAnimation(bool wasSacrifice) => true;
        public override bool RespondsToDie(bool wasSacrifice, PlayableCard killer) => true;
        public bool RespondsToModifyDeadCard(CardInfo deadCard, bool wasSacrifice, bool opponentCard, CardInfo killer) => true;
        private float newCardYPosition;

        public CardInfo OnModifyDeadCard(CardInfo deadCard, bool wasSacrifice, bool opponentCard, CardInfo killer)
        {
            CardInfo copy = deadCard.Clone() as CardInfo;
            // The mods are copied into a new list, so adding the tag does not change the dead
            // card's own list.
            copy.Mods = new System.Collections.Generic.List<CardModificationInfo>(deadCard.Mods);
            // The tag is added only once, so a card that comes back again still carries a single
            // tag.
            if (!copy.Mods.Exists((CardModificationInfo x) => x.singletonId == "torsavex:Recursive"))
                copy.Mods.Add(new CardModificationInfo { singletonId = "torsavex:Recursive" });
            CardDrawPiles.Instance.Deck.AddCard(copy);
            return null;
        }
        public override IEnumerator OnPreDeathAnimation(bool wasSacrifice)
        {
            yield return PreSuccessfulTriggerSequence();
            Card.Anim.SetFaceDown(true, false);
            yield return new WaitForSeconds(0.5f);

        }
        public override IEnumerator OnDie(bool wasSacrifice, PlayableCard killer)
        {
            if (BoardManager.Instance is BoardManager3D)
            {
                // This puts the card on top of the pile: with a spacing of 0.01 and 10 cards, it
                // goes at height 0.1.
                newCardYPosition = CardDrawPiles3D.Instance.Pile.cardYSpacing * CardDrawPiles3D.Instance.Pile.cards.Count;
                CardDrawPiles3D.Instance.Pile.MoveCardToPile(this.Card, false, 0f, newCardYPosition); //Add card to deck
                if (ViewManager.Instance.CurrentView != View.Deck)
                {
                    yield return new WaitForSeconds(0.2f);
                    ViewManager.Instance.SwitchToView(View.Deck, false, false);
                    yield return new WaitForSeconds(0.2f);
                }
                // A new pile card object is placed at that same height with a random rotation.
                GameObject card = CardDrawPiles3D.Instance.Pile.CreateCard();
                card.transform.localPosition = new Vector3(0f, newCardYPosition, 0f);
                card.transform.localEulerAngles = CardDrawPiles3D.Instance.Pile.GetRandomCardEulers(15f);
                yield return new WaitForSeconds(0.5f);
            }

            yield return LearnAbility(0.5f);
            yield break;
        }
    }
}
