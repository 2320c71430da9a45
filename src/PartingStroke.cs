/*
 * A sigil: while its card is on the board, when another card on the same side dies in combat and
 * is not Brittle, the dead card's owner picks any living card on the board. That card then loses
 * every sigil it has at that moment, through a temporary mod that negates them.
 */
using DiskCardGame;
using InscryptionAPI.Card;
using System.Collections;
using System.Collections.Generic;

namespace RevenantMod;
public class PartingStroke : AbilityBehaviour
{
    public static Ability ability;
    public override Ability Ability => ability;
    /// <summary>
    /// Only a non-brittle card on this card's side that is killed, not sacrificed, counts.
    /// </summary>
    public override bool RespondsToOtherCardDie(PlayableCard card, CardSlot deathSlot, bool fromCombat, PlayableCard killer)
    {
        // fromCombat is true whenever the death was not a sacrifice, so deaths from damage outside
        // combat count as well.
        return Card.OnBoard && fromCombat && card.OpponentCard == Card.OpponentCard && !card.HasAbility(Ability.Brittle);
    }
    public override IEnumerator OnOtherCardDie(PlayableCard card, CardSlot deathSlot, bool fromCombat, PlayableCard killer)
    {
        // Any living card on either side can be a target, and this card is one of them.
        List<CardSlot> targets = Singleton<BoardManager>.Instance.AllSlotsCopy.FindAll(slot => slot.Card != null && !slot.Card.Dead);
        if (targets.Count == 0)
            yield break;
        yield return base.PreSuccessfulTriggerSequence();
        Singleton<ViewManager>.Instance.SwitchToView(View.Board, false, true);
        // The dead card's owner chooses the creature that loses its sigils.
        CardSlot target = null;
        yield return Singleton<BoardManager>.Instance.ChooseTarget(targets, card.OpponentCard, slot => target = slot);
        target.Card.Anim.StrongNegationEffect();
        // The negated list is fixed when the mod is made, so a sigil the target gains later is not
        // negated.
        target.Card.AddTemporaryMod(new CardModificationInfo { negateAbilities = target.Card.AllAbilities() });
        Singleton<ViewManager>.Instance.Controller.LockState = ViewLockState.Unlocked;
        yield return base.LearnAbility(0.5f);
    }
}
