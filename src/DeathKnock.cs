/*
 * When this card is about to die to a living card from the other side, it first strikes back at
 * its killer's slot with a normal slot attack and then goes on dying.
 */
using DiskCardGame;
using InscryptionAPI.Card;
using System.Collections;
using UnityEngine;

namespace RevenantMod;
public class DeathKnock : AbilityBehaviour
{
    public static Ability ability;
    public override Ability Ability => ability;
    public override bool RespondsToOtherCardPreDeath(CardSlot deathSlot, bool fromCombat, PlayableCard killer)
    {
        // The card listens to every pre-death event, but deathSlot.Card == base.Card limits the
        // trigger to its own death.
        return deathSlot.Card == base.Card && killer != null && killer.NotDead() && killer.OpponentCard != base.Card.OpponentCard;
    }
    public override IEnumerator OnOtherCardPreDeath(CardSlot deathSlot, bool fromCombat, PlayableCard killer)
    {
        // Fancy sequence setup thing
        yield return base.PreSuccessfulTriggerSequence();
        yield return new WaitForSeconds(0.25f);
        Card.Anim.StrongNegationEffect();
        yield return new WaitForSeconds(0.25f);

        // Flying is negated only for the strike, so the attack lands on the killer's card instead
        // of flying over it. The same mod object is removed afterwards, so the card keeps Flying.
        CardModificationInfo removeFlyingMod = null;
        if (base.Card.HasAbility(Ability.Flying))
        {
            removeFlyingMod = new CardModificationInfo
            {
                negateAbilities = { Ability.Flying }
            };
            base.Card.AddTemporaryMod(removeFlyingMod);
        }
        yield return Singleton<TurnManager>.Instance.CombatPhaseManager.SlotAttackSlot(base.Card.Slot, killer.Slot);
        if (removeFlyingMod != null)
        {
            base.Card.RemoveTemporaryMod(removeFlyingMod);
        }

        yield return new WaitForSeconds(0.25f);
        yield return base.LearnAbility(0.5f);
    }
}
