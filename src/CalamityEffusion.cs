/*
 * When this card dies, every card still alive on the board takes 1 damage, one slot at a time. The
 * view is then unlocked and the ability is marked as learned.
 */
using DiskCardGame;
using System.Collections;
using System.Linq;
using UnityEngine;

namespace RevenantMod;
public class CalamityEffusion : AbilityBehaviour
{
    public static Ability ability;
    public override Ability Ability => ability;
    public override bool RespondsToDie(bool wasSacrifice, PlayableCard killer) => true;
    public override IEnumerator OnDie(bool wasSacrifice, PlayableCard killer)
    {
        // Fancy sequence setup thing
        yield return base.PreSuccessfulTriggerSequence();
        Singleton<ViewManager>.Instance.SwitchToView(View.Board, false, true);
        // The Where filter runs lazily as the loop reaches each slot, so a card that is already
        // dead by then is skipped. Each damaged card is passed as its own damage source.
        foreach (CardSlot slot in Singleton<BoardManager>.Instance.AllSlotsCopy.Where(slot => slot.Card != null && !slot.Card.Dead))
        {
            yield return slot.Card.TakeDamage(1, slot.Card);
        }
        yield return new WaitForSeconds(0.5f);
        Singleton<ViewManager>.Instance.Controller.LockState = ViewLockState.Unlocked;
        yield return base.LearnAbility(0.5f);
    }
}
