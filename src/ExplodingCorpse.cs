/*
 * When this card dies in any way other than being sacrificed, every empty slot on the board, on
 * both sides, is filled with a Guts card loaded by name.
 */
using DiskCardGame;
using System.Collections;
using System.Linq;
using UnityEngine;

namespace RevenantMod;
public class ExplodingCorpse : AbilityBehaviour
{
    public static Ability ability;
    public override Ability Ability => ability;
    public override bool RespondsToDie(bool wasSacrifice, PlayableCard killer) => !wasSacrifice;
    public override IEnumerator OnDie(bool wasSacrifice, PlayableCard killer)
    {
        // Fancy sequence setup thing
        yield return base.PreSuccessfulTriggerSequence();
        Singleton<ViewManager>.Instance.SwitchToView(View.Board, false, true);
        // The slots are filtered lazily, so each slot is checked for emptiness just before a card
        // is created in it. The view is unlocked once all slots are done.
        foreach (CardSlot slot in Singleton<BoardManager>.Instance.AllSlotsCopy.Where(slot => slot.Card == null))
        {
            yield return Singleton<BoardManager>.Instance.CreateCardInSlot(CardLoader.GetCardByName("RevenantMod_Guts"), slot);
        }
        yield return new WaitForSeconds(0.5f);
        Singleton<ViewManager>.Instance.Controller.LockState = ViewLockState.Unlocked;
        yield return base.LearnAbility(0.5f);
    }
}
