/*
 * On entering the board, the card deals 1 damage to each living card in the slot across from it
 * and in the slots beside both itself and that slot. It then gains attack equal to the number of
 * cards it hit.
 */
using DiskCardGame;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using InscryptionAPI.Helpers.Extensions;

namespace RevenantMod;
public class DeathMetal : AbilityBehaviour
{
    public static Ability ability;
    public override Ability Ability => ability;
    public List<CardSlot> GetAoESlots(CardSlot cardSlot)
    {
        var slots = new List<CardSlot>();
        if (cardSlot.opposingSlot != null)
            slots.Add(cardSlot.opposingSlot);
        slots.AddRange(cardSlot.GetAdjacentSlots(true));
        slots.AddRange(cardSlot.opposingSlot.GetAdjacentSlots(true));
        // Both rows share indexes, so sorting by Index interleaves the two sides and the hits play
        // out column by column from left to right.
        slots.Sort((CardSlot slot1, CardSlot slot2) => slot1.Index - slot2.Index);
        return slots;
    }
    public override bool RespondsToResolveOnBoard() => true;
    public override IEnumerator OnResolveOnBoard()
    {
        // Sequence start
        yield return base.PreSuccessfulTriggerSequence();
        Card.Anim.StrongNegationEffect();
        // This counts cards hit, not damage done. Three targets give +3 attack through
        // new(damageDealt, 0), whose second value leaves health unchanged.
        int damageDealt = 0;

        // Get all cards in AoE and damage them
        var targets = GetAoESlots(Card.Slot).Where(x => x.Card != null && !x.Card.Dead);
        foreach (var slot in targets)
        {
            slot.Card.Anim.StrongNegationEffect();
            yield return slot.Card.TakeDamage(1, Card);
            damageDealt++;
        }

        // Buff stats
        if (!Card.Dead)
        {
            // The attack buff is skipped if this card died while the hits were being dealt.
            Card.Anim.StrongNegationEffect();
            Card.Anim.PlayTransformAnimation();
            Card.AddTemporaryMod(new(damageDealt, 0));
            yield return new WaitForSeconds(0.5f);
        }

        // Sequence end
        yield return base.LearnAbility(0.5f);
    }
}
