using DiskCardGame;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace RevenantMod;
public class DrawCopySkeleton : DrawCreatedCard
{
    public static Ability ability;
    public override Ability Ability => ability;
    public override CardInfo CardToDraw
    {
        get
        {
            // Starts from the Skeleton card and takes this card's name and appearance.
            CardInfo skeleton = CardLoader.GetCardByName("Skeleton");
            skeleton.displayedName = Card.Info.displayedName;
            skeleton.appearanceBehaviour = Card.Info.appearanceBehaviour;
            // Each printed ability comes as a mod that also negates this ability, so the skeleton
            // doesn't chain more skeletons; Submerge Squid is not copied.
            foreach (var ability in Card.Info.abilities.FindAll(x => x != Ability.SubmergeSquid))
                skeleton.Mods.Add(new CardModificationInfo(ability) { negateAbilities = { Ability } });
            // Non-copyable mods stay behind; each clone also negates this ability, the originals stay unchanged.
            foreach (var mod in Card.Info.Mods.FindAll(x => !x.nonCopyable))
            {
                var clonedMod = (CardModificationInfo)mod.Clone();
                clonedMod.negateAbilities.Add(Ability);
                // Copied skeletons cannot recieve health from this card
                if (clonedMod.healthAdjustment > 0)
                    clonedMod.healthAdjustment = 0;
                skeleton.Mods.Add(clonedMod);
            }
            // NUM_TRIBES is the enum's count and is excluded here.
            foreach (var tribe in Card.Info.tribes.FindAll(t => t != Tribe.NUM_TRIBES))
                skeleton.tribes.Add(tribe);
            return skeleton;
        }
    }
    public override List<CardModificationInfo> CardToDrawTempMods => null;
    public override bool RespondsToDie(bool wasSacrifice, PlayableCard killer) => true;
    public override IEnumerator OnDie(bool wasSacrifice, PlayableCard killer)
    {
        // Fancy sequence setup thing
        yield return base.PreSuccessfulTriggerSequence();
        Card.Anim.StrongNegationEffect();
        yield return base.CreateDrawnCard();
        yield return base.LearnAbility(0.5f);
    }
}
