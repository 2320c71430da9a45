/*
 * Just before its death animation plays, the card passes itself to HauntedSlot.SetupSlot and then
 * marks the ability as learned.
 */
using DiskCardGame;
using System.Collections;
using UnityEngine;

namespace RevenantMod;
public class HaunterLinger : AbilityBehaviour
{
    public static Ability ability;
    public override Ability Ability => ability;
    public override bool RespondsToPreDeathAnimation(bool wasSacrifice) => true;
    public override IEnumerator OnPreDeathAnimation(bool wasSacrifice)
    {
        yield return base.PreSuccessfulTriggerSequence();
        HauntedSlot.SetupSlot(base.Card);
        yield return LearnAbility(0.5f);
    }
}
