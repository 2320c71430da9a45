/*
 * When this card dies, the player draws one card from the deck and then must pick a card in hand
 * to destroy. OnDie handles the draw and the view changes. ChooseCard shows the hand cards in the
 * card selector and passes the picked CardInfo back through a callback, and OnDie uses that info
 * to find and remove the matching card in hand.
 */
using DiskCardGame;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace RevenantMod;
public class Defiler : AbilityBehaviour
{
    public static Ability ability;
    public override Ability Ability => ability;
    /// <summary>
    /// Both the draw-pile singleton and its Pile object must exist, and Unity's object truth check
    /// is applied to each of them.
    /// </summary>
    private bool HasPile => Singleton<CardDrawPiles3D>.Instance && Singleton<CardDrawPiles3D>.Instance.Pile;
    public override bool RespondsToDie(bool wasSacrifice, PlayableCard killer) => true;
    public override IEnumerator OnDie(bool wasSacrifice, PlayableCard killer)
    {
        // Fancy sequence setup thing
        yield return base.PreSuccessfulTriggerSequence();
        Singleton<ViewManager>.Instance.SwitchToView(View.Default, false, true);
        yield return new WaitForSeconds(0.2f);
        if (HasPile)
        {
            Singleton<CardDrawPiles3D>.Instance.Pile.Draw();
        }

        yield return CardDrawPiles.Instance.DrawCardFromDeck(null);

        yield return new WaitForSeconds(0.2f);
        // The card currently being placed, if any, is left out so it cannot be chosen. When no
        // other card is in hand, the choice and the destruction are skipped.
        var list = Singleton<PlayerHand>.Instance.CardsInHand.FindAll(x => x != Singleton<PlayerHand>.Instance.ChoosingSlotCard).Select(x => x.Info).ToList();
        if (list.Count > 0)
        {
            Singleton<ViewManager>.Instance.SwitchToView(View.Hand, false, true);
            yield return new WaitForSeconds(0.2f);
            CardInfo selectedCard = null;
            yield return this.ChooseCard(list, delegate (CardInfo c)
            {
                selectedCard = c;
            });
            Singleton<ViewManager>.Instance.SwitchToView(View.Default, false, true);
            yield return new WaitForSeconds(0.2f);
            // The selector returns a CardInfo, not the card in hand, so the hand card is looked up
            // by matching both name and Mods against the chosen info.
            PlayableCard defile = Singleton<PlayerHand>.Instance.CardsInHand.Find((PlayableCard x) => x.Info.name == selectedCard.name && x.Info.Mods == selectedCard.Mods);
            defile.Anim.PlayDeathAnimation(true);
            Singleton<PlayerHand>.Instance.RemoveCardFromHand(defile);
            yield return new WaitForSeconds(0.2f);
        }
        Singleton<ViewManager>.Instance.Controller.LockState = ViewLockState.Unlocked;
        yield return base.LearnAbility(0.5f);
    }
    private IEnumerator ChooseCard(List<CardInfo> list, Action<CardInfo> cardSelectedCallback)
    {
        Singleton<ViewManager>.Instance.SwitchToView(View.Hand, false, true);
        SelectableCard selectedCard = null;
        // The 3D pile, when present, is passed to the selector along with the list. The picked
        // display card is a separate object from the hand card, so it is pushed back and destroyed
        // after 0.1 seconds.
        yield return Singleton<BoardManager>.Instance.CardSelector.SelectCardFrom(list, this.HasPile ? (Singleton<CardDrawPiles>.Instance as CardDrawPiles3D).Pile : null, delegate (SelectableCard x)
        {
            selectedCard = x;
        }, null, true);
        Pixelplacement.Tween.Position(selectedCard.transform, selectedCard.transform.position + Vector3.back * 4f, 0.1f, 0f, Pixelplacement.Tween.EaseIn, Pixelplacement.Tween.LoopType.None, null, null, true);
        UnityEngine.Object.Destroy(selectedCard.gameObject, 0.1f);
        cardSelectedCallback(selectedCard.Info);
    }
}
