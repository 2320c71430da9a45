using DiskCardGame;
using InscryptionAPI.Triggers;
using System.Collections;
using System.Linq;
using UnityEngine;

namespace RevenantMod;
public class ComfortAura : AbilityBehaviour, IPassiveHealthBuff
{
    public static Ability ability;
    public override Ability Ability => ability;
    public override bool RespondsToTurnEnd(bool playerTurnEnd)
    {
        // Fires only at the end of this card's owner's turn: a player card responds when
        // playerTurnEnd is true, an opponent card when it is false.
        return base.Card.OpponentCard != playerTurnEnd;
    }
    public override IEnumerator OnTurnEnd(bool playerTurnEnd)
    {
        // Fancy sequence setup thing
        yield return base.PreSuccessfulTriggerSequence();
        Singleton<ViewManager>.Instance.SwitchToView(View.Board, false, true);
        foreach (var slot in Singleton<BoardManager>.Instance.GetAdjacentSlots(Card.Slot).Where(slot => slot.Card != null))
        {
            // Cards whose health is already above their base health are skipped, so a card buffed
            // past its printed health is not healed further.
            if (slot.Card.Health > slot.Card.Info.Health)
                continue;
            // Do animation bits here
            slot.Card.Anim.StrongNegationEffect();
            slot.Card.HealDamage(1);
        }
        yield return new WaitForSeconds(0.5f);
        Singleton<ViewManager>.Instance.Controller.LockState = ViewLockState.Unlocked;
        yield return base.LearnAbility(0.5f);
    }
    public int GetPassiveHealthBuff(PlayableCard target)
    {
        // Each card next to any board card with this ability gets +1 health; several such
        // neighbours still give only +1, as only the first of them gives it.
        return (Card.OnBoard && Singleton<BoardManager>.Instance.GetAdjacentSlots(target.Slot).FirstOrDefault(slot => slot != null && slot.Card != null && slot.Card.HasAbility(ability))?.Card == Card) ? 1 : 0;
    }
}
