/*
 * When this card is played across from another card, its owner gains bones equal to that card's
 * bone cost.
 */
using DiskCardGame;
using System.Collections;
using System;

namespace RevenantMod;
public class Exciseman : AbilityBehaviour
{
    public static Ability ability;
    public override Ability Ability => ability;
    public override bool RespondsToResolveOnBoard() => base.Card.Slot.opposingSlot.Card != null;
    public override IEnumerator OnResolveOnBoard()
    {
        yield return base.PreSuccessfulTriggerSequence();
        Card.Anim.LightNegationEffect();
        var boneTax = base.Card.Slot.opposingSlot.Card.Info.BonesCost;
        // The gain is capped at 12, so a bone cost of 15 gives 12 bones and a bone cost of 0 gives
        // none.
        yield return Singleton<ResourcesManager>.Instance.AddBones(Math.Min(boneTax, 12), base.Card.Slot.opposingSlot);
        yield return LearnAbility(0.5f);
    }
}
