/*
 * Gives Submerge as a temporary mod to the cards next to this one: those already beside it when it
 * resolves, and each card that later resolves beside it while it is on the board. Both paths share
 * one helper that skips cards already holding Submerge.
 */
using DiskCardGame;
using System.Collections;
using System.Linq;

namespace RevenantMod;
public class Maternal : AbilityBehaviour
{
    public static Ability ability;
    public override Ability Ability => ability;
    /// <summary>
    /// The cards beside this one when it is played are inscrybed with Waterborne.
    /// </summary>
    public override bool RespondsToResolveOnBoard() => true;
    public override IEnumerator OnResolveOnBoard()
    {
        yield return base.PreSuccessfulTriggerSequence();
        // Empty neighbouring slots are filtered out, so at most two cards are touched, and only
        // one at a row's edge.
        foreach (CardSlot slot in Singleton<BoardManager>.Instance.GetAdjacentSlots(Card.Slot).Where(slot => slot.Card != null))
            Inscrybe(slot.Card);
        yield return base.LearnAbility(0.5f);
    }
    /// <summary>
    /// So is a card played beside this one later.
    /// </summary>
    public override bool RespondsToOtherCardResolve(PlayableCard otherCard) => Card.OnBoard && Singleton<BoardManager>.Instance.GetAdjacentSlots(Card.Slot).Contains(otherCard.Slot);
    public override IEnumerator OnOtherCardResolve(PlayableCard otherCard)
    {
        yield return base.PreSuccessfulTriggerSequence();
        Inscrybe(otherCard);
        yield return base.LearnAbility(0.5f);
    }
    private void Inscrybe(PlayableCard card)
    {
        // The check keeps Submerge from being added twice, even for a card that sits between two
        // Maternal cards.
        if (card.HasAbility(Ability.Submerge))
            return;
        card.Anim.StrongNegationEffect();
        card.AddTemporaryMod(new CardModificationInfo(Ability.Submerge));
    }
}
