/*
 * When an allied card dies in combat to a known killer while this card is on the player's board, a
 * card is drawn into hand. It is a Zombie when the Grimora mod is active and an Opossum otherwise.
 */
using DiskCardGame;
using System.Collections;
using System.Collections.Generic;

namespace RevenantMod;
public class CorpseParty : DrawCreatedCard
{
    public static Ability ability;
    public override Ability Ability => ability;
    public override CardInfo CardToDraw => CardLoader.GetCardByName(GrimoraModHelpers.GrimoraModIsActive() ? "arackulele.inscryption.grimoramod_Zombie" : "Opossum");
    public override List<CardModificationInfo> CardToDrawTempMods => null;
    public override bool RespondsToOtherCardDie(PlayableCard card, CardSlot deathSlot, bool fromCombat, PlayableCard killer)
    {
        // All of these checks must hold, so deaths on the opponent's side, deaths outside combat
        // and deaths with no killer are ignored.
        return base.Card.OnBoard && card != null && killer != null && fromCombat && Card.Slot.IsPlayerSlot && deathSlot.IsPlayerSlot;
    }
    public override IEnumerator OnOtherCardDie(PlayableCard card, CardSlot deathSlot, bool fromCombat, PlayableCard killer)
    {
        // Fancy sequence setup thing
        if (card != null && !card.Info.HasAbility(Ability.Brittle) && !card.Info.HasTrait(Trait.Terrain) && !card.Info.HasTrait(Trait.Uncuttable))
        {
            // Brittle, Terrain and Uncuttable cards give nothing when they die, so only other
            // deaths reach this sequence.
            yield return base.PreSuccessfulTriggerSequence();
            Card.Anim.StrongNegationEffect();
            yield return base.CreateDrawnCard();
            yield return base.LearnAbility(0.5f);
        }
    }
}
